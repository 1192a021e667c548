using UnityEngine;
using UnityEngine.UI;
///  <summary>
///  This script auto sets the padding and height width of the GridLayoutGroup according to the screen size.
///  You need base resolution and its corresponding cell size to get desire ratio.
///  </summary>
public class GridOffsetsControll : MonoBehaviour
{
    GridLayoutGroup gridlayout;
    public static GridLayoutGroup currentGridLayoutGroup;
    /// <summary>
    /// Static so other scripts can read the cell width after it has been scaled.
    /// </summary>
    public static float gridcellsize;

    int referencePadding = 30;
    float referenceCellSize = 315;

    void Start()
    {

        gridlayout = GetComponent<GridLayoutGroup>();
        currentGridLayoutGroup = gridlayout;
        // The inspector values replace the defaults above, so the reference sizes come from the
        // scene, not from these fields.
        referencePadding = gridlayout.padding.top;
        referenceCellSize = gridlayout.cellSize.x;
        gridcellsize = gridlayout.cellSize.x;

        // Scales width and vertical padding by aspect × 1.5; e.g. a 1080×1920 screen (0.5625)
        // turns a 315 cell into about 265.8 and padding 30 into 25.
        float aspectratio = (float)Screen.width / (float)Screen.height;
        float offsetToSet = aspectratio * 1.5f * referenceCellSize;
        int paddingoffsetToset = Mathf.RoundToInt(aspectratio * 1.5f * referencePadding);
        Vector2 spaceSize = gridlayout.cellSize;
        RectOffset padding = gridlayout.padding;

        spaceSize.x = offsetToSet;

        padding.top = padding.bottom = paddingoffsetToset;
        gridlayout.padding = padding;
        gridlayout.cellSize = spaceSize;
        gridcellsize = spaceSize.x;

    }
}
