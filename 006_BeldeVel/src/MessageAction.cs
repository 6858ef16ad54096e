/*
 * Message actions; OK is the only member, with value 0.
 */
namespace BeldeVel
{
    public enum MessageAction
    {
        OK = 0,
    }
}
