using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace TreeContainer {
    /// <summary>
    /// Pointer에 대한 요약 설명입니다.
    /// </summary>
    public class Pointer : PictureBox {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Adding to the container ties the pointer's disposal to the container's owner.
        /// </summary>
        public Pointer(IContainer container) {
            ///
			/// Windows.Forms 클래스 구성 디자이너 지원에 필요합니다.
			///
            container.Add(this);
			InitializeComponent();

            init();
        }

        public Pointer() {
            ///
			/// Windows.Forms 클래스 구성 디자이너 지원에 필요합니다.
			///
			InitializeComponent();

            init();
        }

        /// <summary>
        /// 사용중인 모든 리소스를 정리합니다.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

		#region 구성 요소 디자이너에서 생성한 코드
        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion

        private void init() {
            SetStyle(ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            this.UpdateStyles();

            PointerImage image = new PointerImage();
            // All pointers share one cached image instance.
            this.Image = image.Image;
            // The control is sized to fit the image exactly.
            this.Size = this.Image.Size;
        }
    }
}
