/*
 * Two-value direction enum whose default, zero, is Up rather than Down.
 */
namespace System.Windows.Forms
{
    public enum GravityDirection { Up, Down }
}
