using UnityEngine;
using net_protocol;

public partial class CClientHandleMessage : ILogicHandleMessage
{
    #region Handle Message
    private OnHandleOneMessage[] m_HandleMap;

    /// <summary>
    /// Entry point for every decoded server message. The message ID indexes m_HandleMap directly,
    /// so an ID below zero or past the table's end is dropped without any log. Only an in-range ID
    /// with no handler registered gets printed.
    /// </summary>
    void ILogicHandleMessage.ClientHandleMessage( CNetRecvMsg msg )
    {
        // The bounds check comes before the array access, so an unexpected ID can never throw an
        // IndexOutOfRangeException here.
        if ( msg.m_nMsgID >= 0 && msg.m_nMsgID < m_HandleMap.Length )
        {
            OnHandleOneMessage handler = m_HandleMap[ msg.m_nMsgID ];
            if ( handler != null )
            {                
                handler( msg );                
            }
            else
            {
                MonoBehaviour.print( "This Message could not be processed :" + msg.m_nMsgID );
            }
        }
    }

    private SceneControl GetSceneControl( )
    {
        return SceneControl.mSelf;
    }

    private CityControl GetCitySceneControl()
    {
        return CityControl.mSelf;
    }

    private void HandleTest0Resp( CNetRecvMsg msg )
    {
    }

    private void HandleSessionCreated( CNetRecvMsg msg )
    {
        PBLong resp = msg.DeSerializeProtocol<PBLong>();
        // The session ID is stored before the server time request and before the connect-ok
        // notification, so both can rely on it.
        Singleton<Client>.Instance.Info.SessionID = resp.long_value;
        //同时发送获取服务器时间
        Singleton<Client>.Instance.Info.ServerTime.SendGetServerTime();

        Client.DoConnectServerOk();
    }

    private void HandlePassport( CNetRecvMsg msg )
    {
        S2CPassport param = msg.DeSerializeProtocol<S2CPassport>();

        Singleton<CreatePassport>.Instance.OnCreateResp( param.user_name, param.password, param.user_type, param.user_id, param.bind, false );

        // Authentication uses the user name and password from CClientConfig, with the user_type
        // from this reply.
        CClientSendMessage.SendAuth( Singleton<CClientConfig>.Instance.UserName, Singleton<CClientConfig>.Instance.PassWord, param.user_type, string.Empty );
    }

    private void HandleBindDevicePassport( CNetRecvMsg msg )
    {
        S2CPassport param = msg.DeSerializeProtocol<S2CPassport>();

        Singleton<CreatePassport>.Instance.OnCreateResp( param.user_name, param.password, param.user_type, param.user_id, param.bind, false );

        Client.DoBindSuccess();
    }

    private void HandleLogin( CNetRecvMsg msg )
    {
        
    }

    private void HandleAuth( CNetRecvMsg msg )
    {
        S2CAuth param = msg.DeSerializeProtocol<S2CAuth>();
        // The role list is replaced wholesale with the server's list, and listeners are told it is
        // a full refresh by passing true.
        Client.RoleList = param.roles;
        Singleton<Client>.Instance.use_id = param.user_id;
        Client.DoRoleListUpdate( true );

        // After a reconnect, the last entered role is re-entered automatically, with no role
        // selection step.
        if( Singleton<Client>.Instance.CurrentState == EClientState.E_CS_Reconect )
        {
            Client.GuideMgr.reconnect = true;
            CClientSendMessage.SendEnter( Singleton<CClientConfig>.Instance.LastRoleID );
        }
    }

    private void HandleCreateRoleResp( CNetRecvMsg msg )
    {
        PBRoleSummary role = msg.DeSerializeProtocol<PBRoleSummary>();
        // The created role is appended to the list, and listeners are notified with false, meaning
        // an incremental change rather than a full refresh.
        Client.RoleList.Add( role );
        Client.DoRoleListUpdate( false );
    }

    private void HandleDeleteRole( CNetRecvMsg msg )
    {
        PBLong role_id = msg.DeSerializeProtocol<PBLong>();

        // Only the first role with a matching ID is removed. An ID that is not found still
        // triggers a list update.
        for ( int i = 0; i < Client.RoleList.Count; ++i )
        {
            PBRoleSummary role = Client.RoleList[ i ];
            if ( role.role_id == role_id.long_value )
            {
                Client.RoleList.RemoveAt( i );
                break;
            }
        }

        Client.DoRoleListUpdate( false );
    }

    private void HandleEnterResp( CNetRecvMsg msg )
    {
        // Logic data from any earlier role is cleared before the new role's data is applied.
        // Swapping this with the assignments below would wipe the fresh state.
        Singleton<Client>.Instance.ClearLogicData();
        S2CEnterResp param = msg.DeSerializeProtocol<S2CEnterResp>();
        S2CEnterData data = param.data;
        Singleton<CClientConfig>.Instance.LastRoleID = data.role_attr.role_id;
        Client.ClientRole = data.role_attr;
        Client.ClientRanks = data.rank_list;
        Client.RoleBattle.Battle = data.battle_attr;
        Singleton<Client>.Instance.m_OfflineHangSceneID = data.hang_scene_id;
        Singleton<Client>.Instance.m_DayCountList = data.day_count.day_count;
        Singleton<Client>.Instance.mDataCountList = data.data_count.data_count;
        Singleton<Client>.Instance.m_HeroDayCountList = data.scene_day_count.scene_day_count;
        Singleton<Client>.Instance.m_PveRankState = data.rank_state;
        Singleton<Client>.Instance.bMoonCardState = data.monthcard == 1;
        
        if ( data.enchantAttr != null )
        {
            Singleton<Client>.Instance.enchantProcess = data.enchantAttr.process;
            if ( data.enchantAttr.type != 0 )
            {
                Client.CryStalMgr.enchantCallUp = data.enchantAttr.type;
            }
            
            Singleton<Client>.Instance.enchantPower = data.enchantAttr.enchantPower;
        }
        if ( data.petList != null )
        {
            Client.PetMgr.CurEquipItemID = data.petList.domestPetId;
            Client.PetMgr.DisplayPet = data.petList.domestPetState;
            Client.PetMgr.TrainList = data.petList.training;
            Client.PetMgr.PetList = Client.PetMgr.ParseToPetList( data.petList.pet );
        }
        // All bag capacities are set before the item loop below. SetItem places items by slot
        // index, so the containers must already have their final sizes.
        Client.Inventory.SetMainMagSize( Client.ClientRole.inventory_bag_size );
        Client.Inventory.SetGemBagMagSize( Client.ClientRole.gem_bag_size );
        Client.Inventory.SetMainBankMagSize( Client.ClientRole.bank_bag_size );
        Client.Inventory.SetAngleMagSize( Client.ClientRole.godpower_bag_size ); // 加载背包大小
        Client.Inventory.SetRuneBagMagSize(Client.ClientRole.rune_bag_size);
        Client.Inventory.SetGhostBagMagSize( Client.ClientRole.soul_bag_size );
        Client.Inventory.SetStoneBagMagSize( Client.ClientRole.stone_bag_size );
        Client.Inventory.SetPetBagMagSize(Client.ClientRole.pet_skill_bag_size);
        S2CInventory items = data.item_attrs;
        for ( int i = 0; i < items.items.Count; ++i )
        {
            S2CInventoryAddItem item = items.items[ i ];
            CItem item_obj = new CItem();
            // Items with this index are skipped entirely. They are never registered in
            // ItemCollector or placed in a slot, so later lookups by their item_id find nothing.
            if( item.item_data.item_index == 20039 )
            {
                continue;
            }
            // Each item is registered in ItemCollector before it is placed in its slot. The
            // delete, update and move handlers all find items through the collector by item_id.
            item_obj.Init( item.item_data, item.item_id );

            Client.ItemCollector.AddItem(item_obj.m_lItemID, item_obj);
            Client.Inventory.SetItem( (int)item.item_slot, item_obj );
        }

        // 初始化VIP信息
        Client.VipMgr.Init( data.vip_award_status );

        //属性类数据
        Client.SysCDGroup.Init( data.systemcd.str_value );

        // Skills are set up from the occupation stored in ClientRole, which is assigned above.
        // They must come after that assignment.
        Client.RoleSkills.Init( Client.ClientRole.occupation );
        Client.RoleSkills.InitFiarySkill();

        Client.Trade20.Init(); 

        Client.BattleMgr.Init(data.pass_scene_info);

        Client.AchiMgr.Init();

        Client.QuestMgr.Init(param.data.questData.questData, param.data.quests.quests);
        
        Client.QuestMgr.InitDailyQuest(param.data.daily_quest.quest);

        Client.ChallengeMgr.init( param.data.finishedOccupationQuests);
 
        Client.Pvp.Init(param.data);

        // Skill data is requested only after RoleSkills has been set up. The reply is handled by
        // HandleSkills, which writes into that structure.
        CClientSendMessage.SendLoadSkillData(); // 请求技能数据
        
        for ( int i = 0; i < data.completeAchi.achievements.Count; i++ )
        {
            PBAchievement achi_data = data.completeAchi.achievements[ i ];
            Client.AchiMgr.CompleteAchi( achi_data.achi_id, achi_data.complete_time );
        }
        // One aggregate notification follows the bulk load of completed achievements. No event is
        // raised per achievement.
        Client.DoAchiChanged( null );

        Client.AngelMgr.Init( data.powers.npc, data.powers.power );

        Client.AngelMgr.InitPowerEqip( data.godpower_equip );
        
        // The parameterless Init runs first, and then the overload is called with the
        // constellation data. The order is kept as is.
        Client.StarMgr.Init();
        
        Client.StarMgr.Init( param.data.constellation.constellation );

        Client.StarMgr.SetStone( Client.ClientRole.star_stone );

        // An empty pass_scene_info list means no scene has been passed yet. The role then gets the
        // default quest and is sent into the default scene.
        if ( data.pass_scene_info.Count == 0 )
        {
            Client.QuestMgr.OnQuestAccepted( CPlayerConfig.DefaultQuest );

            Client.CurrentScene.ID = CPlayerConfig.DefaultScene;

            CClientSendMessage.SendEnterScene( Client.CurrentScene.ID );

            CClientSendMessage.SendCityHidden( 1 );
        }
        
        Client.StarMgr.InitStarProList( data.star_open_pro.star_pro );

        Client.StarMgr.InitStarUpgradeList( data.stars.stars );

        Client.RuneMgr.Init();

        Client.RuneMgr.ResonanceLevel = data.rune_resonance;

        Client.TowerMgr.Init();

        Client.ActivityMgr.Init();

        Client.GangCityMgr.Init();

        Client.GWBattleMgr.Init( data.godWeaponList );
        
        Client.GodWeaponMgr.init( data.godWeaponList );

        Singleton<Client>.Instance.systemConfig.Init();

		CClientSendMessage.SendEnterGang ();

        Client.GhostMar.Init(data.equip_soul, data.displaySoul);

        Client.SoulManager.Init();

        Client.PvStrideMgr.Init();
        
        Client.PvPStrideRankMgr.init();

        Client.GuardianShipMgr.Init();

        Client.GoddessMgr.CanGetAward = (data.lakessAward == 1);

        Client.CSMgr.Init();

        Client.WingMgr.InitWing( data.wing );

        Client.CryStalMgr.Init();

        // Listeners are notified last, once every manager above has been initialised from the
        // enter data.
        Client.DoEnterResp();
    }

    private void HandleGetServerTimeResp( CNetRecvMsg msg )
    {
        S2CGetServerTimeResp param = msg.DeSerializeProtocol<S2CGetServerTimeResp>();
        Singleton<Client>.Instance.Info.ServerTime.HandleGetServerTimeResp( param );
    }

    private void HandleAwardLoginGain( CNetRecvMsg msg )
    {
        Client.DoAwardLoginGain();
    }

    private void HandleInventoryCreateItem( CNetRecvMsg msg )
    {
        S2CInventoryAddItem s2c = msg.DeSerializeProtocol<S2CInventoryAddItem>();
        CItem item_obj = new CItem();
        item_obj.Init( s2c.item_data, s2c.item_id );
        Client.ItemCollector.AddItem(item_obj.m_lItemID, item_obj);
        Client.Inventory.SetItem( s2c.item_slot, item_obj );
        Client.ShowSystemText( EClientText.E_CT_101, new object[] { item_obj.GetName(), item_obj.m_nQuantity } );
        Client.DoItemCreated( item_obj );
    }

    private void HandleInventoryDeleteItem( CNetRecvMsg msg )
    {
        // The collector is the only lookup used. A delete for an unknown item_id does nothing and
        // raises no event.
        S2CInventoryDelItem s2c = msg.DeSerializeProtocol<S2CInventoryDelItem>();
        CItem item = null;
        Client.ItemCollector.FindItem( s2c.item_id, out item );
        if ( item != null )
        {
            // The slot is read before the item is cleared from the inventory. It is passed to
            // DoItemDeleted so listeners know where the item was.
            int slot = item.m_nSlot;
            // An item that is not in any container has no slot to clear.
            if ( slot != CContainer.INVAILD_SLOT )
            {
                Client.Inventory.SetItem( slot, null );
            }

            if ( s2c.hide_msg == false )
            {
                if ( s2c.destroy )
                {
                    Client.ShowSystemText( EClientText.E_CT_103, new object[] { item.m_nQuantity, item.GetName() } );
                }
                else
                {
                    Client.ShowSystemText( EClientText.E_CT_104, new object[] { item.GetName(), item.m_nQuantity } );
                }
            }

            // Listeners are notified while the item is still in ItemCollector, and it is removed
            // only afterwards. Reversing these two lines would hide the item from anything that
            // looks it up during the event.
            Client.DoItemDeleted( item, slot );
            Client.ItemCollector.DeleteItem(item.m_lItemID);
        }
    }

    private void HandleUpdateItemQuantity( CNetRecvMsg msg )
    {
        S2CInventoryUpdateItemQuantity s2c = msg.DeSerializeProtocol<S2CInventoryUpdateItemQuantity>();
        CItem item = null;
        Client.ItemCollector.FindItem( s2c.item_id, out item );
        if ( item != null )
        {
            int originalQuantity = item.m_nQuantity;
            item.m_nQuantity = s2c.quantity;
            // The delta is signed. For example, going from 5 to 3 gives -2, and "lost 2" is shown.
            // Going from 3 to 5 gives +2, and "gained 2" is shown.
            int delta = item.m_nQuantity - originalQuantity;

            if ( s2c.hide_msg == false )
            {
                // An unchanged quantity shows no text, but DoItemQuantityChange still fires with a
                // delta of 0.
                if ( originalQuantity > item.m_nQuantity )
                {
                    Client.ShowSystemText( EClientText.E_CT_104, new object[] { item.GetName(), -delta } );
                }
                else if ( originalQuantity < item.m_nQuantity )
                {
                    Client.ShowSystemText( EClientText.E_CT_101, new object[] { item.GetName(), delta } );
                }
            }

            Client.DoItemQuantityChange( item, delta );
        }
    }

    private void HandleInventorySetItem( CNetRecvMsg msg )
    {
        S2CInventorySetItem s2c = msg.DeSerializeProtocol<S2CInventorySetItem>();
        CItem item = null;
        Client.ItemCollector.FindItem( s2c.item_id, out item );
        if ( item != null )
        {
            // The previous slot must be captured before SetItem moves the item. After the move,
            // m_nSlot no longer holds the old value.
            int previousSlot = item.m_nSlot;
            Client.Inventory.SetItem( s2c.item_slot, item );
            // Rune data is rebuilt after every item move, whatever container the item moved to.
            Client.RuneMgr.Init();
            Client.DoItemSet( item, previousSlot );
        }
    }

    private void HandleSetSystemCD( CNetRecvMsg msg )
    {
        PBString s2c = msg.DeSerializeProtocol<PBString>();
        Client.SysCDGroup.Init( s2c.str_value );
    }

    private void HandleUpdateItemData( CNetRecvMsg msg )
    {
        S2CUpdateItemData s2c = msg.DeSerializeProtocol<S2CUpdateItemData>();
        CItem item = null;
        Client.ItemCollector.FindItem( s2c.item_id, out item );
        if ( item != null )
        {
            item.UpdateData( s2c.item_data );
            Client.DoItemDataChange( item );

            // Both the generic change event and the stone embed event fire for every item data
            // update.
            Client.DoStoneEmbed( item );
        }
    }

    private void HandleIncreaseBag( CNetRecvMsg msg )
    {
        PBInt s2c = msg.DeSerializeProtocol<PBInt>();
        // The role field is updated first because SetMainMagSize reads the size from ClientRole.
        Client.ClientRole.inventory_bag_size = s2c.int_value;
        Client.Inventory.SetMainMagSize( Client.ClientRole.inventory_bag_size );
        Client.DoBagSizeChanged();
    }

    private void HandleGemIncreaseBag(CNetRecvMsg msg)
    {
        PBInt s2c = msg.DeSerializeProtocol<PBInt>();
        Client.ClientRole.gem_bag_size = s2c.int_value;
        Client.Inventory.SetGemBagMagSize(Client.ClientRole.gem_bag_size);
        Client.DoGemBagSizeChanged();
    }

    private void HandleUpdateTreasureMarketList( CNetRecvMsg msg )
    {
        PBString s2c = msg.DeSerializeProtocol<PBString>();
        Client.Treasure.parseString( s2c.str_value );
        Client.DoTreasureListGot();
    }

    private void HandleRoleExp( CNetRecvMsg msg )
    {
        PBLong role_exp = msg.DeSerializeProtocol<PBLong>();
        Client.ClientRole.exp = role_exp.long_value;
        Client.DoExpLevelChanged( false );
    }

    private void HandleRoleLevel( CNetRecvMsg msg )
    {
        PBLong role_level = msg.DeSerializeProtocol<PBLong>();
        // The server sends a long. It is narrowed to int for the role level.
        Client.ClientRole.level = (int)role_level.long_value;
        Client.ShowSystemText( EClientText.E_CT_1000, new object[] { role_level.long_value } );
        Client.DoExpLevelChanged( true );
    }

    private void HandleRoleMoney( CNetRecvMsg msg )
    {
        PBLong role_money = msg.DeSerializeProtocol<PBLong>();
        // The comparison uses the old balance, so it must run before the assignment below. For
        // example, going from 100 to 150 shows a gain of 50, and going from 100 to 70 shows a loss
        // of 30. An equal value falls into the loss branch and shows 0.
        if ( role_money.long_value > Client.ClientRole.money )
        {
            Client.ShowSystemText( EClientText.E_CT_1002, new object[] { role_money.long_value - Client.ClientRole.money } );
        }
        else
        {
            Client.ShowSystemText( EClientText.E_CT_1003, new object[] { -role_money.long_value + Client.ClientRole.money } );
        }
        Client.ClientRole.money = role_money.long_value;

        Client.DoMoneyChanged();
    }

    private void HandleChatMessage( CNetRecvMsg msg )
    {
        S2CChatMessage s2c = msg.DeSerializeProtocol<S2CChatMessage>();
        // Every message is stored in Chats before the switch. A message type not listed below is
        // kept in history but not displayed.
        Client.Chats.Add( new ChatCellData( s2c ) );
        switch ( s2c.message_type )
        {
            case S2CChatMessage.ChatMessageType.WORLD:
                {
                    Client.ShowTextComplex( (int)ChatCellData.ChatType.World, EClientText.E_CT_32, new object[] { s2c.send_role_name, s2c.message } );
               }
                break;
            case S2CChatMessage.ChatMessageType.GANG:
                {
                    Client.ShowTextComplex( (int)ChatCellData.ChatType.GANG, EClientText.E_CT_32, new object[] { s2c.send_role_name, s2c.message } );
                }
                break;
            case S2CChatMessage.ChatMessageType.PRIVATE:
                {
                    // In private messages the local player may be either the sender or the
                    // receiver. When the local player is the receiver, the sender's name is shown.
                    // When the local player is the sender, the receiver's name is shown.
                    if ( s2c.send_role_id != Client.ClientRole.role_id )
                    {
                        Client.ShowTextComplex( (int)ChatCellData.ChatType.Private, EClientText.E_CT_30, new object[] { s2c.send_role_name, s2c.message } );
                    }
                    else
                    {
                        Client.ShowTextComplex( (int)ChatCellData.ChatType.Private, EClientText.E_CT_31, new object[] { s2c.receive_role_name, s2c.message } );
                    }
                }
                break;
            case S2CChatMessage.ChatMessageType.FROMGM:
                {
                    // Receiving any GM message sets GMTalk. It is never cleared in this handler.
                    if( Singleton<CClientConfig>.Instance.GMTalk == false )
                    {
                        Singleton<CClientConfig>.Instance.GMTalk = true;
                    }
                    if( s2c.send_role_id != Client.ClientRole.role_id )
                    {
                        // In messages from a GM, the sender's name is replaced by the fixed label
                        // "GM".
                        Client.ShowTextComplex( (int)ChatCellData.ChatType.GM, EClientText.E_CT_30, new object[] { "GM", s2c.message } );
                    }
                    else
                    {
                        Client.ShowTextComplex( (int)ChatCellData.ChatType.GM, EClientText.E_CT_31, new object[] { s2c.receive_role_name, s2c.message } );
                    }
                }
                break;
            case S2CChatMessage.ChatMessageType.TOGM:
                {
                    if( Singleton<CClientConfig>.Instance.GMTalk == false )
                    {
                        Singleton<CClientConfig>.Instance.GMTalk = true;
                    }
                    if( s2c.send_role_id != Client.ClientRole.role_id )
                    {
                        Client.ShowTextComplex( (int)ChatCellData.ChatType.GM, EClientText.E_CT_30, new object[] { s2c.send_role_name, s2c.message } );
                    }
                    else
                    {
                        // When the local player writes to a GM, the target is shown with the fixed
                        // label "GM" rather than the receiver's name.
                        Client.ShowTextComplex( (int)ChatCellData.ChatType.GM, EClientText.E_CT_31, new object[] { "GM", s2c.message } );
                    }
                }
                break;
            case S2CChatMessage.ChatMessageType.KING:
                {
                    Client.ShowTextComplex( (int)ChatCellData.ChatType.King, EClientText.E_CT_32, new object[] { s2c.send_role_name, s2c.message } );
                }
                break;
            case S2CChatMessage.ChatMessageType.UNION:
                {
                    Client.ShowTextComplex( (int)ChatCellData.ChatType.Union, EClientText.E_CT_32, new object[] { s2c.send_role_name, s2c.message } );
                }
                break;  
            case S2CChatMessage.ChatMessageType.KING_PRIVATE:
                {
                    if ( s2c.send_role_id != Client.ClientRole.role_id )
                    {
                        Client.ShowTextComplex( (int)ChatCellData.ChatType.KingPrivate, EClientText.E_CT_30, new object[] { s2c.send_role_name, s2c.message } );
                    }
                    else
                    {
                        Client.ShowTextComplex( (int)ChatCellData.ChatType.KingPrivate, EClientText.E_CT_31, new object[] { s2c.receive_role_name, s2c.message } );
                    }
                }
                break;

        }
        
    }

    private void HandlePrivateChatPlayer( CNetRecvMsg msg )
    {
        S2CPrivateChatPlayer s2c = msg.DeSerializeProtocol<S2CPrivateChatPlayer>();
        Client.DoPrivateChatPlayer( s2c );
    }

    private void HandleRoleHonor( CNetRecvMsg msg )
    {
        PBLong role_exp = msg.DeSerializeProtocol<PBLong>();
        Client.ClientRole.honor = (int)role_exp.long_value;
        Client.DoHonorChanged();
    }

    private void HandleSkills( CNetRecvMsg msg )
    {
        S2CSkills s2c = msg.DeSerializeProtocol<S2CSkills>();
        for ( int i = 0; i < s2c.skills.Count; ++i )
        {
            Skill skill = s2c.skills[ i ];
            // Each skill record is passed to the normal, fairy passive and fairy active setters
            // alike.
            Client.RoleSkills.SetSkillInfo( skill.skill_id, skill.level, skill.pos );
            Client.RoleSkills.SetFairyPassiveSkillInfo( skill.skill_id, skill.level );
            Client.RoleSkills.SetFairyActiveSkillInfo( skill.skill_id, skill.level, skill.pos );
        }
        
        // -1 marks a bulk update rather than a change to a single skill ID.
        Client.DoSkillDataUpdate( -1 );
    }

    private void HandleSkillStudy( CNetRecvMsg msg )
    {
        Skill skill = msg.DeSerializeProtocol<Skill>();
        Client.RoleSkills.SetSkillInfo( skill.skill_id, skill.level, skill.pos );
        Client.RoleSkills.SetFairyPassiveSkillInfo( skill.skill_id, skill.level );
        Client.RoleSkills.SetFairyActiveSkillInfo( skill.skill_id, skill.level, skill.pos );
        Client.DoSkillDataUpdate( skill.skill_id );
    }

    private void HandleSkillUpdateResp( CNetRecvMsg msg )
    {
        Skill skill = msg.DeSerializeProtocol<Skill>();
        Client.RoleSkills.SetSkillInfo( skill.skill_id, skill.level, skill.pos );
        Client.RoleSkills.SetFairyPassiveSkillInfo( skill.skill_id, skill.level );
        Client.RoleSkills.SetFairyActiveSkillInfo( skill.skill_id, skill.level, skill.pos );
        Client.DoSkillDataUpdate( skill.skill_id );
    }

    private void HandlePlayerBattleAttr( CNetRecvMsg msg )
    {
        PlayerBattleAttr s2c = msg.DeSerializeProtocol<PlayerBattleAttr>();
        Client.RoleBattle.Battle = s2c;
        Client.DoBattleAttrChanged();


        // The start flash is shown only when a scene exists and it has not yet begun.
        if ( GetSceneControl() != null && !GetSceneControl().m_bCanBegined )
        {
            GetSceneControl().ShowStartFlash();
        }
        

    }

    //实体走路消息通知
    private void HandleWalkNotify( CNetRecvMsg msg )
    {
        // Outside a combat scene there are no objects to update, so the message is dropped.
        if ( GetSceneControl() == null )
        {
            return;
        }
        // Movement and combat notifications arrive as raw structs rather than protobuf. The buffer
        // is mapped directly onto the struct layout.
        UsWalkNotify param = (UsWalkNotify)UsStructTo.BytesToStuct( msg.m_DataMsg.GetBuffer(), typeof( UsWalkNotify ) );
        // A session of 0 or below does not refer to a scene object, so the message is ignored.
        if ( param.session > 0 )
        {
            ModelGameObject obj = GetSceneControl().GetGameObject( param.session );
            // Dead objects ignore movement updates, so a late message cannot move a corpse.
            if ( obj != null && obj.IsDead == false )
            {
                obj.CMove.m_fSpeed = param.speed;
                obj.CMove.BeginMoveMsg(
                    new Vector3( param.direction.x, param.direction.y, param.direction.z ),
                    new Vector3( param.position.x, param.position.y, param.position.z ),
                    new Vector3( param.stop_point.x, param.stop_point.y, param.stop_point.z ),
                    param.moveType
                 );
                Singleton<Client>.Instance.logfile.WriteLine( "HandleWalkNotify\t" + "session:" + param.session );
            }
        }

    }

    //怪物的ai行走通知
    private void HandleInterimNotify( CNetRecvMsg msg )
    {
        if ( GetSceneControl() == null )
        {
            return;
        }
        UsCInterimNotify param = (UsCInterimNotify)UsStructTo.BytesToStuct( msg.m_DataMsg.GetBuffer(), typeof( UsCInterimNotify ) );
        if ( param.session > 0 )
        {
            ModelGameObject obj = GetSceneControl().GetGameObject( param.session );
            // Only objects that have a monster AI component respond to this interim movement.
            if ( obj != null && obj.CMonsterAi != null && obj.IsDead == false )
            {
                Point dest = null;
                dest = new Point();
                dest.x = param.stop_point.x;
                dest.y = param.stop_point.y;
                obj.CMove.InterimMsg( param.dir, param.speed, dest );
                Singleton<Client>.Instance.logfile.WriteLine( "HandleInterimNotify\t" + "session:" + param.session );
            }
        }

    }
    //技能走路消息通知
    private void HandleSkillWalkNotify( CNetRecvMsg msg )
    {

        if ( GetSceneControl() == null )
        {
            return;
        }
        UsSkillWalkNotify param = (UsSkillWalkNotify)UsStructTo.BytesToStuct( msg.m_DataMsg.GetBuffer(), typeof( UsSkillWalkNotify ) );
        if ( param.session > 0 )
        {
            ModelGameObject obj = GetSceneControl().GetGameObject( param.session );
            if ( obj != null && obj.IsDead == false )
            {
                Singleton<Client>.Instance.logfile.WriteLine( "HandleSkillWalkNotify\t" + "session:" + param.session );

                obj.CMove.BeginSkillMoveMsg(
                    param.speed,
                    new Vector3( param.direction.x, param.direction.y, param.direction.z ),
                    new Vector3( param.position.x, param.position.y, param.position.z )
                 );
            }
        }
    }

    //实体走路结束消息通知
    private void HandleWalkStopNotify( CNetRecvMsg msg )
    {
        if ( GetSceneControl() == null )
        {
            return;
        }
        UsWalkStopNotify param = (UsWalkStopNotify)UsStructTo.BytesToStuct( msg.m_DataMsg.GetBuffer( ), typeof( UsWalkStopNotify ) );
        if ( param.session > 0 )
        {
            ModelGameObject obj = GetSceneControl().GetGameObject( param.session );
            if ( obj != null && obj.IsDead == false )
            {
                Singleton<Client>.Instance.logfile.WriteLine( "HandleWalkStopNotify\t" + "session:" + param.session );
                obj.CMove.StopMoveMsg(
                    new Vector3( param.position.x, param.position.y, param.position.z ),
                    new Vector3( param.direction.x, param.direction.y, param.direction.z ), param.moveType );
            }
        }
        

    }

    //技能走路结束消息通知
    private void HandleSkillWalkStopNotify( CNetRecvMsg msg )
    {
        if ( GetSceneControl() == null )
        {
            return;
        }
        UsSkillWalkStopNotify param = (UsSkillWalkStopNotify)UsStructTo.BytesToStuct( msg.m_DataMsg.GetBuffer( ), typeof( UsSkillWalkStopNotify ) );
        if ( param.session > 0 )
        {
            ModelGameObject obj = GetSceneControl().GetGameObject( param.session );
            if ( obj != null && obj.IsDead == false )
            {
                Singleton<Client>.Instance.logfile.WriteLine( "HandleSkillWalkStopNotify\t" + "session:" + param.session );
                obj.CMove.SkillStopMoveMsg(
                new Vector3( param.position.x, param.position.y, param.position.z ),
                new Vector3( param.direction.x, param.direction.y, param.direction.z )
                );
            }
        }
    }

    //普通攻击开始消息通知
    private void HandleAttackStartNotify( CNetRecvMsg msg )
    {
        if ( GetSceneControl() == null )
        {
            return;
        }
        UsAttackStartNotify param = (UsAttackStartNotify)UsStructTo.BytesToStuct( msg.m_DataMsg.GetBuffer( ), typeof( UsAttackStartNotify ) );
        if ( param.session > 0 )
        {
            ModelGameObject obj = GetSceneControl().GetGameObject( param.session );
            if ( obj != null && obj.IsDead == false )
            {
                Vector3 pos;
                pos = new Vector3();
                pos.x = param.position.x;
                pos.y = param.position.y;
                pos.z = param.position.z;
                Singleton<Client>.Instance.logfile.WriteLine( "HandleAttackStartNotify\t" + "session:" + param.session );

                obj.CComAttack.AttackBeginMsg( param.id, pos, param.direction, param.move_dis );
            }
        }
        
    }

    //技能开始消息通知
    private void HandleSkillStartNotify( CNetRecvMsg msg )
    {
        if ( GetSceneControl( ) == null )
        {
            return;
        }
        UsSkillStartNotify param = (UsSkillStartNotify)UsStructTo.BytesToStuct( msg.m_DataMsg.GetBuffer( ), typeof( UsSkillStartNotify ) );
        if ( param.session > 0 )
        {
            ModelGameObject obj = GetSceneControl().GetGameObject( param.session );
            if ( obj != null && obj.IsDead == false )
            {
                Vector3 pos;
                pos = new Vector3();
                pos.x = param.position.x;
                pos.y = param.position.y;
                pos.z = param.position.z;
                Singleton<Client>.Instance.logfile.WriteLine( "HandleSkillStartNotify\t" + "session:" + param.session );


                obj.CSkill.SkillBeginMsg( param.id, pos, param.direction );
            }
        }
       
    }

    //攻击停止点更新通知
    private void HandleAttackStopPointNotify( CNetRecvMsg msg )
    {
        if ( GetSceneControl() == null )
        {
            return;
        }
        UsAttackStopPointNotify param = (UsAttackStopPointNotify)UsStructTo.BytesToStuct( msg.m_DataMsg.GetBuffer( ), typeof( UsAttackStopPointNotify ) );
        if ( param.session > 0 )
        {
            ModelGameObject obj = GetSceneControl().GetGameObject( param.session );
            if ( obj != null && obj.IsDead == false )
            {
                Vector3 pos;
                pos = new Vector3();
                pos.x = param.position.x;
                pos.y = param.position.y;
                pos.z = param.position.z;
                Vector3 stop_point;
                stop_point = new Vector3();
                stop_point.x = param.stop_point.x;
                stop_point.y = param.stop_point.y;
                stop_point.z = param.stop_point.z;
                obj.CComAttack.AttackStopPointMsg( param.state, pos, stop_point );
            }
        }
    }

    //受打击通知
    private void HandleUnderAttackNotify( CNetRecvMsg msg )
    {
        if ( GetSceneControl() == null )
        {
            return;
        }
        // Once mPVPWin is set in the scene, further hits are ignored.
        if ( GetSceneControl().mPVPWin )
        {
            return;
        }
        UsUnderAttackNotify param = (UsUnderAttackNotify)UsStructTo.BytesToStuct( msg.m_DataMsg.GetBuffer( ), typeof( UsUnderAttackNotify ) );
        if ( param.session > 0 )
        {
            ModelGameObject obj = GetSceneControl().GetGameObject( param.session );
            if ( obj != null && obj.IsDead == false )
            {
                Vector3 pos;
                pos = new Vector3();
                pos.x = param.position.x;
                pos.y = param.position.y;
                pos.z = param.position.z;
                Singleton<Client>.Instance.logfile.WriteLine( "HandleUnderAttackNotify\t" + "session:" + param.session );
                obj.CUnderAttack.UnderAttackMsg( param.attack_session, param.damage, param.dir, param.effect_id, pos );
            }
        }
    }

    private void HandlePlayEffectNotify( CNetRecvMsg msg )
    {
        if ( GetSceneControl() == null )
        {
            return;
        }
       
        UsPlayEffectNotify param = (UsPlayEffectNotify)UsStructTo.BytesToStuct( msg.m_DataMsg.GetBuffer( ), typeof( UsPlayEffectNotify ) );
       
        Singleton<Client>.Instance.logfile.WriteLine( "HandlePlayEffectNotify\t" + "session:" + param.type );
        GetSceneControl().PlayAttackEffect( param.type, param.x, param.y );
      
    }

    //颤抖通知
    private void HandleUnderAttackColorNotify( CNetRecvMsg msg )
    {
        if ( GetSceneControl() == null )
        {
            return;
        }
        UsUnderAttackColorNotify param = (UsUnderAttackColorNotify)UsStructTo.BytesToStuct( msg.m_DataMsg.GetBuffer( ), typeof( UsUnderAttackColorNotify ) );
        if ( param.session > 0 )
        {
            ModelGameObject obj = GetSceneControl().GetGameObject( param.session );
            if ( obj != null && obj.IsDead == false )
            {
                Singleton<Client>.Instance.logfile.WriteLine( "HandleUnderAttackColorNotify\t" + "session:" + param.session );
                obj.CUnderAttack.UnderAttackColor();
            }
        }
        
    }

    //受击移动通知
    private void HandleUnderAttackMoveNotify( CNetRecvMsg msg )
    {
        if ( GetSceneControl() == null )
        {
            return;
        }

        // After a PvP win, knockback movement is ignored, the same as hits.
        if ( GetSceneControl().mPVPWin )
        {
            return;
        }
        UsUnderAttackMoveNotify param = (UsUnderAttackMoveNotify)UsStructTo.BytesToStuct( msg.m_DataMsg.GetBuffer( ), typeof( UsUnderAttackMoveNotify ) );
        if ( param.session > 0 )
        {
            ModelGameObject obj = GetSceneControl().GetGameObject( param.session );
            if ( obj != null && obj.IsDead == false )
            {
                Vector3 pos;
                pos = new Vector3();
                pos.x = param.position.x;
                pos.y = param.position.y;
                pos.z = param.position.z;
                bool changeDirection = true;
                // Only a negative change_dir keeps the current facing. A value of 0 or above turns
                // the object.
                if ( param.change_dir < 0 )
                {
                    changeDirection = false;
                }
                Singleton<Client>.Instance.logfile.WriteLine( "HandleUnderAttackMoveNotify\t" + "session:" + param.session );

                obj.CUnderAttack.UnderAttackMoveMsg( param.dir, changeDirection, param.speed, param.dis, pos );
            }
        }
    }
    #endregion
}
