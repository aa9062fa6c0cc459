using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;

namespace Dorsaren.Forms.Controls
{
    public class DorsarenSimpleButtonViewInfo : SimpleButtonViewInfo
    {
        public DorsarenSimpleButtonViewInfo(SimpleButton owner)
			:base(owner)
		{
		}
        /// <summary>
        /// Override AllowAnimation because the animation causing flicker when disabling/enabling the button.
        /// </summary>
        public override bool AllowAnimation
        {
            // Always false, whatever the owner's state or settings.
            get { return false; }
        }
    }
}
