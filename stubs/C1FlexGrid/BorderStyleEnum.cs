// Stand-in for ComponentOne C1FlexGrid (commercial, not available): the border styles of the replacement grid.
namespace C1.Win.C1FlexGrid.Util.BaseControls
{
    public enum BorderStyleEnum
    {
        None,
        FixedSingle,
        Light3D
    }
}
