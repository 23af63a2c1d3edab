/*
 * Two-value enum naming a choice between a row and a column.
 */
namespace VelnoTo
{
    public enum RType
    {
        Row,
        Col
    }
}
