/*
 * Two-state enum whose default, zero, is Normal, which comes before MouseDown.
 */
namespace TouchControls.Enums
{
    public enum TouchState { Normal, MouseDown }
}
