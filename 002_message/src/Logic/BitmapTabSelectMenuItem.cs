/*
 * A menu tab whose text is drawn with sprites. After each base select, press or disable handler
 * runs, it swaps the text sprite to the matching name and resizes it to the sprite's pixel size.
 */
using UnityEngine;
using Logic;

namespace Logic
{
    /// <summary>
    /// 使用图片字体的菜单项
    /// </summary>
    public class BitmapTabSelectMenuItem : UISelectImgButtonComp
    {
        public string normalTxtSprName;
        public string selectTxtSprName;
        public string disableTxtSprName;

        public UISprite textSpr;

        protected override void OnSelecedHandler(bool select)
        {
            base.OnSelecedHandler(select);
            this.textSpr.spriteName = select ? selectTxtSprName : normalTxtSprName;
            this.textSpr.MakePixelPerfect();
        }

        protected override void OnPressHandler()
        {
            base.OnPressHandler();
            // Pressing shows the selected text sprite straight away, before any selection arrives.
            this.textSpr.spriteName = selectTxtSprName;
            this.textSpr.MakePixelPerfect();
        }

        protected override void OnDisableHandler()
        {
            base.OnDisableHandler();
            textSpr.spriteName = disableTxtSprName;
            this.textSpr.MakePixelPerfect();
        }
    }
}
