/// <summary>
/// Fires the bullets of one emitter (a row of the emitter table): Bullet_Count bullets of Bullet_Id
/// at Speed, the first at Angle and each next one Angle_Step further, from X_Dis ahead of and Y_Dis
/// above the given point, carrying the emitter's buffers. Each bullet takes the next session id of
/// the counter it is given.
/// </summary>
public class EmitterControl
{
    private SceneControl m_sSceneControl;

    public void Init()
    {
        m_sSceneControl = SceneControl.mSelf;
    }

    public void CreatEmitter(long attackSession, int targetType, int attackType, int dir, int emitterId,
                             float x, float y, float depth, int level,
                             float damage, float addDamage, float uaMoveDis, bool isCheck,
                             AttackControl cattack, ModelGameObject targetObj, ref long bulletSessionId)
    {
        if (m_sSceneControl == null)
        {
            Init();
        }

        WDBData db = CDataMgr.MEmitters;
        if ((m_sSceneControl == null) || (db == null) || (db.GetData(emitterId, WDB_MEmitters.Id) == null))
        {
            return;
        }

        ModelBullet mBullet = m_sSceneControl.GetMBullet(db.GetData<int>(emitterId, WDB_MEmitters.Bullet_Id));
        if (mBullet == null)
        {
            return;
        }

        int count = db.GetData<int>(emitterId, WDB_MEmitters.Bullet_Count);
        float speed = db.GetData<float>(emitterId, WDB_MEmitters.Speed);
        float angle = db.GetData<float>(emitterId, WDB_MEmitters.Angle);
        float angleStep = db.GetData<float>(emitterId, WDB_MEmitters.Angle_Step);
        float xDis = db.GetData<float>(emitterId, WDB_MEmitters.X_Dis);
        float yDis = db.GetData<float>(emitterId, WDB_MEmitters.Y_Dis);

        ModelBufferParams buffer1 = GetBuffer(db.GetData<int>(emitterId, WDB_MEmitters.Buffer_1), isCheck);
        ModelBufferParams buffer2 = GetBuffer(db.GetData<int>(emitterId, WDB_MEmitters.Buffer_2), isCheck);
        ModelBufferParams buffer3 = GetBuffer(db.GetData<int>(emitterId, WDB_MEmitters.Buffer_3), isCheck);

        int faceDir = (dir < 0) ? -1 : 1;

        ModelEffect mEffect = m_sSceneControl.GetEffectModelById(mBullet.Effect_Id);

        for (int i = 0; i < count; ++i)
        {
            BulletControl bullet = m_sSceneControl.GetBullet();
            if (bullet == null)
            {
                break;
            }

            bullet.SessionId = bulletSessionId;
            ++bulletSessionId;

            if ((mEffect != null) && !bullet.IsExistEffect(mEffect.Name) &&
                (Singleton<Client>.Instance.BundleManager != null))
            {
                bullet.AddEffectClip(mEffect.Name);
            }

            bullet.CreateBullet(attackSession, mBullet, targetType, attackType, level, dir,
                                x + faceDir * xDis, y + yDis, depth, isCheck, damage, addDamage, speed,
                                angle + i * angleStep, uaMoveDis, targetObj, buffer1, buffer2, buffer3, cattack);
        }
    }

    //the buffer a bullet gives on a hit, with its table values, or null for no buffer
    private ModelBufferParams GetBuffer(int bufferId, bool isCheck)
    {
        if (bufferId <= 0)
        {
            return null;
        }

        ModelBufferParams param = new ModelBufferParams();
        param.EffectId = bufferId;
        param.IsCheck = isCheck;
        return param;
    }
}
