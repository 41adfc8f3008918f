using UnityEngine;

/// <summary>
/// The normal attack of a scene character: an attack another client started is played here, with
/// the step forward it makes.
/// </summary>
public class ComAttackControl : ControlActionBase
{
    void Awake()
    {
        Start();

        Working = true;
    }

    public AttackControl CAttack
    {
        get { return GetComponent<AttackControl>(); }
    }

    /// <summary>
    /// Attack id from pos facing dir, stepping moveDis forward.
    /// </summary>
    public void AttackBeginMsg(int id, Vector3 pos, int dir, float moveDis)
    {
        transform.position = pos;

        ActionControl.SetDir(dir);
        ActionControl.PlayAction(ActionType.Attack);

        if (moveDis != 0f)
        {
            MoveControl move = GetComponent<MoveControl>();

            if (move != null)
            {
                Vector3 stopPoint = pos;
                stopPoint.x += ActionControl.FaceDir() * moveDis;
                move.MoveTo(ActionControl.SetStopRange(stopPoint), move.CurrSpeed);
            }
        }
    }

    /// <summary>
    /// The attack's step ends at stopPoint instead, from pos.
    /// </summary>
    public void AttackStopPointMsg(int state, Vector3 pos, Vector3 stopPoint)
    {
        transform.position = pos;

        MoveControl move = GetComponent<MoveControl>();

        if (move != null)
        {
            move.MoveTo(stopPoint, move.CurrSpeed);
        }
    }
}
