/*
 * Shrinks a UI element every frame, in the editor too, so it fits within set fractions of its
 * parent's width and height, never enlarging it.
 */
using UnityEngine;

namespace ZendaTra {
	[ExecuteInEditMode]
	public class Scaler : MonoBehaviour {

		public float maxWidth = 1f;
		public float maxHeight = 1f;

		void Update() {
			var rect = GetComponent<RectTransform>();
			// Without a parent RectTransform the parent size is 0, so any element with positive
			// size scales to 0.
			var parent = transform.parent != null ? transform.parent.GetComponent<RectTransform>() : null;
			
			var widthScale = 1f;
			var selfwidth = rect.rect.width;
			var parentwidth = parent != null ? parent.rect.width : 0f;
			if (selfwidth > 0f) {
				widthScale = Mathf.Min(1f, parentwidth * maxWidth / selfwidth);
			}
			
			var heightScale = 1f;
			var selfheight = rect.rect.height;
			var parentheight = parent != null ? parent.rect.height : 0f;
			if (selfheight > 0f) {
				heightScale = Mathf.Min(1f, parentheight * maxHeight / selfheight);
			}
			
			// The smaller factor wins, so the aspect ratio is kept; e.g. self 200x50 in a 100x100
			// parent gives 0.5.
			var scale = Mathf.Min(widthScale, heightScale);
			
			transform.localScale = new Vector3(scale, scale, 1f);
		}
	}

}
