/*
 * Shows the equipped pet's upgrade screen: name and quality colored by quality, level, experience
 * bar, a 3D avatar, and the count of the upgrade item held. OnEnable refreshes and subscribes to
 * the pet feed and sell events, both of which refresh again. OnDisable unsubscribes, moves the
 * upgrade object back and destroys the avatar. OnUpdatePet sends the feed request, and the screen
 * redraws when the PetFeed event fires.
 */
using System;
using UnityEngine;
using net_protocol;

public class UpdateUI : MonoBehaviour
{
    public UILabel petName;  // 伙伴名称
    public UILabel levelLbl;
    public UILabel qualityLbl;
    public UISlider expBar;
    public UILabel expLbl;

    public ItemCell cell;

    public GameObject m_AvatarParent;
    public GameObject m_AvatarPrefab;
    private PetAvatar avatar;

    public UITexture m_texture;

    public GameObject UpdateObj;  //升级界面

    private int totalNum = 0;
     
    private void OnEnable()
    {
        RefreshUI();
        Singleton<Client>.Instance.PetFeed += RefreshUI;
        Singleton<Client>.Instance.PetSell += PetSell;
    }
    private void OnDisable()
    {
        Singleton<Client>.Instance.PetFeed -= RefreshUI;
        Singleton<Client>.Instance.PetSell -= PetSell;
        // Vector3.back * 6 puts the upgrade object at (0, 0, -6).
        UpdateObj.transform.localPosition = Vector3.back * 6;
        if (avatar != null)
        {
            // The avatar is destroyed so the next enable builds a fresh one in InitPet.
            Destroy(avatar.gameObject);
            avatar = null;
        }
    }

    //显示宠物模型
    private void RefreshUI()
    {
        Pet curPet = Client.PetMgr.FindPet(Client.PetMgr.CurEquipItemID);
        // With no equipped pet found, every label keeps its previous text.
        if (curPet != null)
        {
            InitPet(curPet);//初始化宠物模型
            WDBSheetLine pet_pet = CDataMgr.Pet_pet.GetData(curPet.PetDbID);
            if (pet_pet != null)
            {
                string name = pet_pet.GetData<string>(WDB_Pet_pet.petName);
                int quality = pet_pet.GetData<int>(WDB_Pet_pet.petQua);
                // The quality value indexes the color string table used for both the name and the
                // quality labels.
                string s = CItemProto.QuanlityColorString[quality];
                petName.text = string.Format("[{0}]{1}[-]", s, name);
                WDBSheetLine pet_quality = CDataMgr.Pet_quality.GetData(quality);
                if (pet_quality != null)
                {
                    qualityLbl.text = string.Format("[{0}]{1}[-]", s, pet_quality.GetData<string>(WDB_Pet_quality.name));
                }
            }
            levelLbl.text = curPet.Level.ToString();
            RefreshExpLevel(curPet);
            // The upgrade item id comes from row 1 of the pet config table.
            RefreshCell(CDataMgr.Pet_config.GetData<int>(1, WDB_Pet_config.levelItem));//更新物品显示
        }
    }

    //刷新经验等级
    private void RefreshExpLevel(Pet pet)
    {
        if (pet != null)
        {
            int exp = pet.CurExp;
            int level = pet.Level;
            // The bar resets to 0 first, so level 0 or a level above the maximum leaves it empty
            // and the text unchanged.
            expBar.sliderValue = 0;
            WDBSheetLine wdbPet = CDataMgr.Pet_pet.GetData(pet.PetDbID);
            int maxLevel = wdbPet.GetData<int>(WDB_Pet_pet.levelMax);
            int descexp = 0;
            if ((level != 0) && (level < maxLevel))
            {
                descexp = CDataMgr.Pet_level.GetData<int>(level, WDB_Pet_level.exp);
                if (descexp != -1)
                {
                    // For example, 30 exp toward a 120 threshold gives a bar of 0.25.
                    expBar.sliderValue = (float)exp / (float)descexp;
                    expLbl.text = string.Format(CDataMgr.GetText(EClientText.E_CT_1004), exp, descexp);
                }
                else
                {
                    // When the lookup returns -1, the previous level's threshold is shown as both
                    // values and the bar is filled.
                    descexp = CDataMgr.Pet_level.GetData<int>(level - 1, WDB_Pet_level.exp);
                    expBar.sliderValue = (float)descexp / (float)descexp;
                    expLbl.text = string.Format(CDataMgr.GetText(EClientText.E_CT_1004), descexp, descexp);
                }
            }
            else if (level == maxLevel)
            {
                // At the maximum level the bar is full and both numbers show the previous level's
                // threshold.
                descexp = CDataMgr.Pet_level.GetData<int>(level - 1, WDB_Pet_level.exp);
                expBar.sliderValue = (float)descexp / (float)descexp;
                expLbl.text = string.Format(CDataMgr.GetText(EClientText.E_CT_1004), descexp, descexp);
            }
        }
    }

    // 升级的物品
    private void RefreshCell(int updateItem)
    {
        CItem cellItem = new CItem();
        cellItem.Init(updateItem, 0, 0, string.Empty);
        totalNum = 0;
        CContainer mainbag = Client.Inventory.GetMainBag();
        for (int i = 0; i < mainbag.GetCapability(); i++)
        {
            CItem tempItem = mainbag.LookItem(i);
            if (tempItem == null)
            {
                continue;
            }
            if (tempItem.GetID() == updateItem)
            {
                // The first matching stack is cloned for the icon, and quantities from every
                // matching slot are summed; for example, stacks of 5 and 3 show 8.
                if (totalNum == 0)
                {
                    cellItem = tempItem.Clone();
                }
                totalNum += tempItem.m_nQuantity;
            }
        }
        // With no matching stack, the fresh item built from the id is shown with a count of 0.
        cell.SetItem(cellItem);
        cell.SetItemCountNoColor(totalNum);
    }

    //初始化宠物模型
    private void InitPet(Pet pet)
    {
        WDBSheetLine pet_pet = CDataMgr.Pet_pet.GetData(pet.PetDbID);
        int id = pet_pet.GetData<int>(WDB_Pet_pet.modelID);
        ModelPlayer model = Client.PetMgr.GetPetModel(id);
        if (model != null)
        {
            string animation = Client.PetMgr.GetActorClipByID(id);
            // The avatar is created once and reused; later refreshes only replay the animation.
            if (avatar == null)
            {
                m_AvatarParent.SetActiveRecursively(true);
                GameObject go = NGUITools.AddChild(m_AvatarParent, m_AvatarPrefab);
                avatar = go.GetComponent<PetAvatar>();
                avatar.m_avatarTexture = m_texture;//绑定场景相机
            }
            avatar.PlayAnimation(id, animation,
                                    model.Before,
                                    model.After, 1);
        }
    }

    //升级宠物请求
    private void OnUpdatePet()
    {
        CClientSendMessage.SendPetFeed();
    }

    void PetSell(int PetID, int displayPet, Int64 roleid)
    {
        // The event arguments are ignored, so any sale redraws the screen.
        RefreshUI();
    }
}
