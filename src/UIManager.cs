/*
 * Resizes the scroll view and the grid's cells to each size that SizeManager reports.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour {

    public RectTransform scrollView; //滚动屏障
    public GridLayoutGroup glg;      //存放棋子单元格

    /// <summary>
    /// Subscribes only while enabled, so the handler is detached when the object is disabled.
    /// </summary>
    void OnEnable()
    {
        SizeManager.Instance.OnSizeValueChange += OnSizeValueChange;
    }

    void OnDisable()
    {
        SizeManager.Instance.OnSizeValueChange -= OnSizeValueChange;
    }
    private void OnSizeValueChange(int width,int height)
    {
        // Both get the same width and height, so a cell always matches the view's size.
        scrollView.sizeDelta = new Vector2(width, height);
        glg.cellSize = new Vector2(width, height);
    }
    void Update()
    {
        
    }
}
