/*
 * Two mail kinds, numbered 0 and 1 in the order they are declared.
 */
namespace net_protocol
{
    public enum MailType
    {
        MELT_NORMAL,
        MELT_GM,
    }
}
