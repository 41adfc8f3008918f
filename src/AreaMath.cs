using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The hit areas of the battle scene (rows of the attack area table): a rectangle X_Dis ahead of
/// the attacker, Width long the way it attacks, Height across and centred Y_Dis above it. A target
/// is in the area when its collider rectangle (centred on its position) overlaps it.
/// </summary>
public class AreaMath
{
    private class AttackArea
    {
        public float X_Dis;
        public float Y_Dis;
        public float Width;
        public float Height;
    }

    private Dictionary<int, AttackArea> m_dAreas = new Dictionary<int, AttackArea>();

    /// <summary>
    /// The distance between two points of the scene floor (x and y).
    /// </summary>
    public static float getDis(Vector3 a, Vector3 b)
    {
        float dx = a.x - b.x;
        float dy = a.y - b.y;
        return Mathf.Sqrt(dx * dx + dy * dy);
    }

    /// <summary>
    /// Whether the target at pos, width by height, is in area areaId of an attack from origin going
    /// dir (1 right, -1 left). An unknown area hits nothing.
    /// </summary>
    public bool JudgeArea(int areaId, int dir, Vector3 origin, Vector3 pos, float width, float height)
    {
        AttackArea area = GetArea(areaId);
        if (area == null)
        {
            return false;
        }

        float x1 = origin.x + dir * area.X_Dis;
        float x2 = x1 + dir * area.Width;
        float left = Mathf.Min(x1, x2);
        float right = Mathf.Max(x1, x2);
        float bottom = origin.y + area.Y_Dis - area.Height / 2f;
        float top = origin.y + area.Y_Dis + area.Height / 2f;

        return (pos.x - width / 2f <= right) && (pos.x + width / 2f >= left) &&
               (pos.y - height / 2f <= top) && (pos.y + height / 2f >= bottom);
    }

    private AttackArea GetArea(int areaId)
    {
        AttackArea area;
        if (m_dAreas.TryGetValue(areaId, out area))
        {
            return area;
        }

        WDBData db = CDataMgr.AttackAreas;
        if ((db == null) || (db.GetData(areaId, WDB_AttackAreas.Id) == null))
        {
            return null;
        }

        area = new AttackArea();
        area.X_Dis = db.GetData<float>(areaId, WDB_AttackAreas.X_Dis);
        area.Y_Dis = db.GetData<float>(areaId, WDB_AttackAreas.Y_Dis);
        area.Width = db.GetData<float>(areaId, WDB_AttackAreas.Width);
        area.Height = db.GetData<float>(areaId, WDB_AttackAreas.Height);
        m_dAreas[areaId] = area;
        return area;
    }
}
