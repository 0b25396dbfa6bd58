/*
 * Turns a horizontal UGUI ScrollRect into a paged view. UpdatePageViewLayout修改了属性后更新外观 forces the
 * scroll settings and the viewport and content anchoring. It then places children Page0 to PageN-1
 * side by side under the content, deletes the other children it rejects, and scrolls to
 * mPageIndex第几页0起. In edit mode Update reruns that layout every frame, while in play mode Start
 * runs it once. Drag callbacks then drive a state machine in Update that waits for the scroll to
 * slow, picks a target page, glides the normalized position there and raises pageChanged事件 when it
 * lands on a different page. Indicator squares in the viewport are recoloured each frame to mark
 * the nearest page.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;


namespace RENLAVO
{
//// 挂在ScrollView里可设定分页 不支持NonStandardScenAspect模式
[ExecuteInEditMode]
public class DDPageView : MonoBehaviour, IBeginDragHandler, IEndDragHandler {
	[Header("第几页（0起）")]
    public int	mPageIndex第几页0起;  
    /// <summary>
    /// Set when the page chosen after a drag differs from the page before it, and read when the
    /// glide finishes, so pageChanged事件 fires only on a real page change.
    /// </summary>
    bool mNeedPageChangeCallback;
	[Header("页水平间隔微调（可正负）")]
	public	int	mPageOffset;
	/// <summary>
	/// Fetched in Start, and again on every edit-mode Update; all layout and scrolling go through
	/// it.
	/// </summary>
	ScrollRect	mScrollRect;
	/// <summary>
	/// Play-mode cycle: Idle, then Draging on drag begin, WaitVelocitySlowdown on drag end,
	/// Attracting once speed drops below 500, and Idle again within 0.005 of the target.
	/// </summary>
	enum  PageViewStatus { 
        Idle静止,
        Draging正在滑动,
        WaitVelocitySlowdown等待速度慢下来,    
        Attracting吸附中,   
    }
    PageViewStatus mStatus;

    [Header("页数")]
	public	int	mPageCount页数 = 6;
	[Header("页指示器颜色")]
	public Color mPageIndicator页指示器颜色 = new Color32(156,156,156,255);
	[Header("页指示器高亮颜色")]
	public Color mPageIndicatorHighLight页指示器高亮颜色 = Color.white;
	[Header("页指示器 X 间隔")]
	public float mIndicatorXOffsetX间隔 = 40;
	[Header("页指示器 Y 坐标（从下边界往上算）")]
	public float mIndicatorYPosY位置底往上 = 140;
	[Header("页指示器方块尺寸")]
	public float mIndicatorWidth白块宽 = 20;
	/// <summary>
	/// Index of the indicator currently highlighted, or -1 right after the indicators are rebuilt,
	/// so the next update knows which one to restore to the normal colour.
	/// </summary>
	int mLastHighLight = -1;

    public delegate void DDPageViewChanged(int pageIndex页码0起);
	public event DDPageViewChanged pageChanged事件;

	public Vector2 PageViewSize尺寸{
        get { var t = this.transform as RectTransform; return t.ddexGetSize(); }
        set { var t = this.transform as RectTransform; t.ddexSetSize(value); }
    }

	public RectTransform	GetCurrentPage取当前页(){
		return GetSubPage取子页(mPageIndex第几页0起);
	}

	public RectTransform	GetSubPage取子页(int indexFrom0起){
        // The path is relative to this object, so a page must sit under Viewport/Content; anything
        // else gives null.
        string pageName = "Viewport/Content/Page"+indexFrom0起;//确保在scrollview的content下
		var foundPage = this.transform.Find(pageName);
        if(foundPage){
            return foundPage as RectTransform;
        }else{
            return null;
        }
	}

	/// <summary>
	/// 页水平间隔+int offsetX（如有无这个偏移，和窗口一样宽）
	/// </summary>
	/// <value>The width of the page.</value>
	public float	PageWidth{
		get{ 
            // Each page slot is the viewport width plus the signed gap, e.g. 720 + 20 = 740.
            return mScrollRect.viewport.rect.width + mPageOffset; 
        }
	}

	/// <summary>
	/// 修改属性后，更新UGUI的Scroll View到窗口滑动效果
	/// </summary>
	public void	UpdatePageViewLayout修改了属性后更新外观(){
        // An out-of-range page index or a non-positive count leaves everything untouched.
        if(mPageIndex第几页0起 < 0 || mPageIndex第几页0起 >= mPageCount页数 || mPageCount页数 <= 0)return;
        var isNeedRestore = false;

        if(!mScrollRect){
			DDLog.Log("需要新建一个UGUI的ScrollView，然后加入DDPageView脚本在名为‘Scroll View' 的游戏对象上");
            DDMsg.msgBox("需要新建一个UGUI的ScrollView，然后加入DDPageView脚本在名为‘Scroll View' 的游戏对象上");
			return;
		}

		if( mScrollRect.vertical ||
          !mScrollRect.horizontal ||
          mScrollRect.verticalScrollbar != null ||
          mScrollRect.horizontalScrollbar != null )
        {
            mScrollRect.vertical = false;
            mScrollRect.horizontal = true;
            mScrollRect.verticalScrollbar = null;
            mScrollRect.horizontalScrollbar = null;
            isNeedRestore = true;
		}

		// Elastic movement with inertia and a fast-decaying velocity, so after a drag the speed
		// soon falls under the threshold that Update waits for.
		if( mScrollRect.movementType != ScrollRect.MovementType.Elastic || 
			mScrollRect.elasticity != 0.1f || 
			mScrollRect.inertia !=true || 
			mScrollRect.decelerationRate!=0.005f)
        {
            mScrollRect.movementType = ScrollRect.MovementType.Elastic;
            mScrollRect.elasticity = 0.1f;
            mScrollRect.inertia = true;
            mScrollRect.decelerationRate = 0.005f;
            
            isNeedRestore = true;
		}

        // 去除scrollbar
        {
            // Deferred Destroy only works in play mode, so edit mode uses DestroyImmediate.
            var hbar = mScrollRect.transform.Find("Scrollbar Horizontal");
            if(hbar){
                if(Application.isPlaying){
                    Object.Destroy(hbar.gameObject);
                }else{
                    Object.DestroyImmediate(hbar.gameObject);
                }
                isNeedRestore = true;
            }
            
            var vbar = mScrollRect.transform.Find("Scrollbar Vertical");
            if(vbar){
                if(Application.isPlaying){
                    Object.Destroy(vbar.gameObject);
                }else{
                    Object.DestroyImmediate(vbar.gameObject);
                }
                isNeedRestore = true;
            }
        }


        // 强制设置viewport
        var viewport = mScrollRect.viewport;
        // The viewport is stretched over the whole scroll view with a top-left pivot, so page
        // coordinates are measured from its top-left corner.
        if( viewport.anchorMin != new Vector2(0.0f,0.0f) || 
            viewport.anchorMax != new Vector2(1.0f,1.0f) || 
            viewport.offsetMin != new Vector2(0.0f,0.0f) || 
            viewport.offsetMax != new Vector2(0.0f,0.0f) || 
            viewport.pivot != new Vector2(0.0f,1.0f))
        {
            viewport.anchorMin = new Vector2(0.0f,0.0f);
			viewport.anchorMax = new Vector2(1.0f,1.0f);
			viewport.offsetMin = new Vector2(0.0f,0.0f);
			viewport.offsetMax = new Vector2(0.0f,0.0f);
            viewport.pivot = new Vector2(0.0f,1.0f);//左上角
            
            isNeedRestore = true;
        }
		
		// Content/
		var content = mScrollRect.content;


		// The content spans every page: e.g. 6 pages of 740 give 4440 wide, and offsetMax.x = 3700
		// extends the stretched content past the viewport. It is rewritten only when off by more
		// than 1 unit.
		float contentWidth = mPageCount页数*PageWidth;
		float offsetMaxX = contentWidth - PageWidth;
		if( content.anchorMin != new Vector2(0.0f,0.0f) || 
			content.anchorMax != new Vector2(1.0f,1.0f) || 
			content.offsetMin != new Vector2(0.0f,0.0f) || 
			content.pivot != new Vector2(0.0f,1.0f) ||
			Mathf.Abs( content.offsetMax.x-offsetMaxX ) >1){
            content.anchorMin = new Vector2(0.0f,0.0f);
            content.anchorMax = new Vector2(1.0f,1.0f);
            content.offsetMin = new Vector2(0.0f,0.0f);
            content.pivot = new Vector2(0.0f,1.0f);

			content.ddexSetPositionOfPivot设置位置(new Vector2(0,0) );
            content.offsetMax = new Vector2(offsetMaxX, 0);

			isNeedRestore = true;
		}


		// 创建所有子页
		for(int i=0;i<mPageCount页数;i++){
			string pageName = "Page"+i;

			var foundPage = content.transform.Find(pageName);
            RectTransform page; 
			if(foundPage && foundPage is RectTransform ){
				page = foundPage as RectTransform;
			}
			else{
				//没有的话，加上
                var goPage = new GameObject();
				goPage.name = pageName;
				goPage.transform.SetParent(content.transform,false);
				if(!goPage.GetComponent<RectTransform>()){
					goPage.AddComponent<RectTransform>();
				}
                DDLayerMask.SetGameObjectLayerForCreateGameObject( goPage, content.gameObject.layer );

				page = goPage.transform as RectTransform;
				isNeedRestore = true;
			}

			page.anchorMin = new Vector2(0.5f,0.5f);
			page.anchorMax = new Vector2(0.5f,0.5f);
			page.pivot = new Vector2(0.5f,0.5f);
			page.ddexSetSize(viewport.rect.size);

            // Centre of slot i less half the gap: viewport 720, offset 20, i = 1 gives 740 × 1.5 −
            // 10 = 1100. y puts the centre half a viewport below the top.
            float x = PageWidth*(i+0.5f) - mPageOffset*0.5f;
            float y = -viewport.rect.height*0.5f;
            page.ddexSetPositionOfPivot设置位置( new Vector2(x,y) );
		}

		// Keeps the first child of each name. Later duplicates are destroyed, and so are names not
		// starting with "Page" or whose suffix isn't a plain integer. "Page01" parses to 1 but "1"
		// ≠ "01", so it goes. A name like Page9 survives even when the count is 6.
		var keptPages = new Dictionary<string, Transform>();
		foreach( Transform child in content.transform )
		{
			//同名
			if(keptPages.ContainsKey(child.gameObject.name)){
				if(Application.isPlaying){
					Destroy(child.gameObject);
				}else{
					DestroyImmediate(child.gameObject);
				}

				isNeedRestore = true;
				continue;
			}

			//不是Page开头
			if(child.gameObject.name.StartsWith("Page") == false){
				if(Application.isPlaying){
					Destroy(child.gameObject);
				}else{
					DestroyImmediate(child.gameObject);
				}
				isNeedRestore = true;
				continue;
			}

			//不是"Page(int)开头"
			var	lastText = child.gameObject.name.Substring ("Page".Length) ;
			int i;
			if(int.TryParse(lastText, out i))
            {
                  if(i.ToString() == lastText ){
					keptPages.Add(child.gameObject.name, child);
				}else{
					if(Application.isPlaying){
						Destroy(child.gameObject);
					}else{
						DestroyImmediate(child.gameObject);
					}
					isNeedRestore = true;
					continue;
				}
				
			}else{
				if(Application.isPlaying){
					Destroy(child.gameObject);
				}else{
					DestroyImmediate(child.gameObject);
				}
				isNeedRestore = true;
				continue;
			}
        }

        mScrollRect.horizontalNormalizedPosition = GetPageHorizontalNormalizedPosition(mPageIndex第几页0起);

        // Indicators are rebuilt only in play mode, so the per-frame edit-mode layout never
        // instantiates them.
        if(Application.isPlaying){
			this.CreatePageIndicator创建当前页指示器();
		}
	}


	/// <summary>
	/// Relayout runs with the old index, then the new index is stored and the view jumps there.
	/// mStatus is left as is and no event fires. An out-of-range index makes the position 0.
	/// </summary>
	public void GotoPageImmediate立即跳到无动画(int pageIndex下标0起)
	{
        UpdatePageViewLayout修改了属性后更新外观();

        mPageIndex第几页0起 = pageIndex下标0起;
        mScrollRect.horizontalNormalizedPosition = GetPageHorizontalNormalizedPosition(mPageIndex第几页0起);
    }

    void Start(){
        mScrollRect = GetComponent<ScrollRect>();

        // In play mode this runs even without a ScrollRect, so the missing-component message
        // shows. In edit mode it runs only when one exists.
        if(Application.isPlaying ||  mScrollRect){
			UpdatePageViewLayout修改了属性后更新外观();
		}
    }

    // 更新指示器
    void Update(){

		// Edit mode re-fetches the ScrollRect and relayouts every frame, so inspector changes
		// appear at once.
		if(!Application.isPlaying){
			this.mScrollRect = GetComponent<ScrollRect>();
			if(mScrollRect){
                UpdatePageViewLayout修改了属性后更新外观();
			}
			return;
		}

		if(mPageIndex第几页0起 < 0 || mPageIndex第几页0起 >= mPageCount页数 || mPageCount页数 <= 0)return;

		if(mStatus == PageViewStatus.WaitVelocitySlowdown等待速度慢下来){
			if( mScrollRect.velocity.magnitude < 500 ){
				mStatus = PageViewStatus.Attracting吸附中;
				
				float position = GetPageHorizontalNormalizedPosition(mPageIndex第几页0起);

                float curNPos = mScrollRect.horizontalNormalizedPosition;
                // Normalized distance between neighbouring pages, e.g. 0.2 for 6 pages.
                float pageOffset = 1f/(mPageCount页数-1);

                int targetPage;
                // Both branches floor position/pageOffset plus a bias, 0.15 in this branch and
                // 0.85 in the other. The effect is that moving 15% of a page away from the current
                // page switches pages. Example with 6 pages from page 3 (0.6): at 0.55, (0.55 +
                // 0.03)/0.2 = 2.9 gives page 2.
                if(curNPos < position) { //向右
                    DDLog.Log("向右", curNPos);
                    targetPage = (int)((curNPos + pageOffset*0.5f - pageOffset*0.35f) / pageOffset);
				}else{ 
                    DDLog.Log("向左", curNPos);
                    targetPage = (int)((curNPos + pageOffset*0.5f + pageOffset*0.35f) / pageOffset);
                }

                // Elastic overscroll past either end can give indices outside the range; clamping
                // keeps them valid.
                if(targetPage < 0)targetPage = 0;
                if(targetPage >= mPageCount页数)targetPage = mPageCount页数-1;

                if(mPageIndex第几页0起 != targetPage){
				    mNeedPageChangeCallback = true;
				}else{
				    mNeedPageChangeCallback = false;
				}

                mPageIndex第几页0起 = targetPage;
            }
		}else if(mStatus == PageViewStatus.Attracting吸附中){
			var content = mScrollRect.content;
			float position = GetPageHorizontalNormalizedPosition(mPageIndex第几页0起);
			var xpos = mScrollRect.horizontalNormalizedPosition;

			// Within 0.005 the position snaps exactly, the view goes idle and the event may fire.
			if( Mathf.Abs(xpos - position) < 0.005f ){
				xpos = position;
				mStatus = PageViewStatus.Idle静止;

				if(pageChanged事件!= null && mNeedPageChangeCallback ){
				    pageChanged事件(mPageIndex第几页0起);
				}
				mNeedPageChangeCallback = false;
			}else{
				// Each frame closes about deltaTime × 8 of the remaining gap, roughly 13% at 60
				// fps.
				xpos = Mathf.Lerp(xpos, position, Time.deltaTime * 8 );
			}

			mScrollRect.horizontalNormalizedPosition = xpos;
		}

		this.UpdatePageIndicator更新当前高亮页指示器();
    }
    
    // 归一化坐标 
	float GetPageHorizontalNormalizedPosition(int indexOfPage第几页){
		if(mPageIndex第几页0起 < 0 || mPageIndex第几页0起 >= mPageCount页数 || mPageCount页数 <= 0)return 0;
		if(mPageCount页数==1){
			return 0;
		}
		
		return (indexOfPage第几页)*1.0f/(mPageCount页数-1);
    }

    //begin drag
    public void OnBeginDrag(PointerEventData eventData) {
        // Any glide in progress stops, because Update acts only in the waiting and attracting
        // states.
        mStatus = PageViewStatus.Draging正在滑动;
    }

    //end drag
    public void OnEndDrag(PointerEventData eventData) {
        mStatus = PageViewStatus.WaitVelocitySlowdown等待速度慢下来;
    }






	/// <summary>
	/// Removes the viewport's "Indicator" children, then instantiates one "DDIndicator" resource
	/// per page; each needs an Image and takes the scroll view's layer.
	/// </summary>
	void CreatePageIndicator创建当前页指示器(){
		mLastHighLight = -1;

		//先去除以前的indicator
		foreach( RectTransform oldIndicator in mScrollRect.viewport.transform){
			if(oldIndicator.gameObject.name.StartsWith("Indicator")){
				if(Application.isPlaying){
					Destroy(oldIndicator.gameObject);
				}else{
					DestroyImmediate(oldIndicator.gameObject);
				}
			}
        }
		
		//添加新的Indicator
		for(int i=0;i<mPageCount页数;i++){
			string indicatorName = "Indicator"+i;
			var go = (GameObject)Object.Instantiate(DDResourcesDD.Load("DDIndicator"));
			go.name = indicatorName;
			var img = go.GetComponent<Image>();
			img.color = mPageIndicator页指示器颜色;
			go.transform.SetParent(mScrollRect.viewport,false);
			DDLayerMask.SetGameObjectLayerForCreateGameObject( go, mScrollRect.gameObject.layer );
			go.GetComponent<RectTransform>().ddexSetSize( new Vector2(this.mIndicatorWidth白块宽,this.mIndicatorWidth白块宽) );


			//水平间距，垂直距离底部的
            float viewportW = mScrollRect.viewport.ddexGetWidth();
            float viewportH = mScrollRect.viewport.ddexGetHeight();

            // Centres the row: viewport 720, 6 pages, spacing 40 gives (720 − 200)/2 = 260, so x
            // runs 260, 300 … 460. y is measured down from the top, e.g. −1280 + 140 = −1140.
            float startX = (viewportW - (mPageCount页数-1)*this.mIndicatorXOffsetX间隔 )/2;
            float x = startX + this.mIndicatorXOffsetX间隔 * i;
            float y = - viewportH + this.mIndicatorYPosY位置底往上; //下边界上方高度
            go.GetComponent<RectTransform>().ddexSetPositionOfPivot设置位置( new Vector2(x,y) );
		}

		//当前页高亮
		string curIndicatorName = "Indicator"+this.mPageIndex第几页0起;
		var curRT = mScrollRect.viewport.Find(curIndicatorName) as RectTransform;
		curRT.GetComponent<Image>().color = mPageIndicatorHighLight页指示器高亮颜色;
	}

	/// <summary>
	/// Restores the previous highlight, then rounds the live position to the nearest page: 6 pages
	/// at 0.31 gives (0.31 + 0.1)/0.2 = 2.05, so page 2. The highlight follows the finger during a
	/// drag, while mPageIndex第几页0起 changes only after release.
	/// </summary>
	void UpdatePageIndicator更新当前高亮页指示器(){
		//清除以前的高亮
		if(this.mLastHighLight != -1 ){
			string lastIndicatorName = "Indicator"+this.mLastHighLight;
			var lastRT = mScrollRect.viewport.Find(lastIndicatorName) as RectTransform;
            lastRT.GetComponent<Image>().color = mPageIndicator页指示器颜色;
		}
		float pageOffset = 1.0f/(mPageCount页数-1);
		int pageIndex = (int)((mScrollRect.horizontalNormalizedPosition + 0.5f*pageOffset)/pageOffset);
	
		if(pageIndex<0)pageIndex = 0;
		if(pageIndex>=mPageCount页数)pageIndex = mPageCount页数-1;
		
		mLastHighLight = pageIndex;
		string curIndicatorName = "Indicator"+pageIndex;
		var curRT = mScrollRect.viewport.Find(curIndicatorName) as RectTransform;
		curRT.GetComponent<Image>().color = mPageIndicatorHighLight页指示器高亮颜色;
    }


    
}
}
