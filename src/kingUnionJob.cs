/// <summary>
/// The job of a gang in its GvG union, from the lowest rank up (a job up moves an assistant to
/// member).
/// </summary>
public enum kingUnionJob
{
    UNION_JOB_NORMAL,
    UNION_JOB_LEADER_ASSISTANT,
    UNION_JOB_LEADER_MEMBER,
    UNION_JOB_LEADER,
}
