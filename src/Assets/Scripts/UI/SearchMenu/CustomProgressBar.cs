/*
 * Shows a stat as a bar by setting the cell width of the bar's GridLayoutGroup to a share of the
 * bar's own width.
 */
using UnityEngine;
using UnityEngine.UI;

public class CustomProgressBar : MonoBehaviour
{
    [SerializeField]
    private GameObject customBar;

    public void SetBarProgress(int _value)
    {
        GridLayoutGroup gridLayout = customBar.GetComponent<GridLayoutGroup>();
        RectTransform rectTransform = customBar.GetComponent<RectTransform>();

        // 180 maps to the full width: a stat of 90 on a 200-unit-wide rect gives a 100-unit cell.
        float progress = (float)_value / 180;

        if (gridLayout == null)
        {
            Debug.Log("Grid is NULL");
            return;
        }

        float valueToAdd = rectTransform.rect.width * progress;
        gridLayout.cellSize = new Vector2(valueToAdd, gridLayout.cellSize.y);
    }
}
