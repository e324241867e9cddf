/*
 * Paints a fixed frame on a narrow panel. The left edge gets a grey line, a white line and two
 * light-grey lines. The top and bottom edges each get a grey line with a white line just inside
 * it. Both constructors turn on double buffering with fully user-drawn painting and hook Resize to
 * repaint, so the frame follows a new height at once.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace TreeContainer {
    /// <summary>
    /// LeftPanel에 대한 요약 설명입니다.
    /// </summary>
    public class LeftPanel : System.Windows.Forms.Panel {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Registers with the designer container first, then applies the same setup as the
        /// parameterless constructor.
        /// </summary>
        public LeftPanel(IContainer container) {
            ///
            /// Windows.Forms 클래스 구성 디자이너 지원에 필요합니다.
            ///
            container.Add(this);
            InitializeComponent();

            this.Resize += new EventHandler(_resize);
            // AllPaintingInWmPaint with UserPaint sends all drawing through OnPaint and skips the
            // separate background-erase pass.
            SetStyle(ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            this.UpdateStyles();
        }

        public LeftPanel() {
            ///
            /// Windows.Forms 클래스 구성 디자이너 지원에 필요합니다.
            ///
            InitializeComponent();

            this.Resize += new EventHandler(_resize);
            SetStyle(ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            this.UpdateStyles();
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
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
        }
        #endregion

        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint (e);

            ///talvetra layout

            //Left
            Pen p = new Pen(Color.FromArgb(172, 172, 172), 1);
            // Pixel columns 0 to 3 form the left edge and run the full height.
            e.Graphics.DrawLine(p, new Point(0, 0), new Point(0, Height));
            e.Graphics.DrawLine(Pens.White, new Point(1,0), new Point(1, Height));
            p = new Pen(Color.FromArgb(235, 235, 235), 1);
            e.Graphics.DrawLine(p, new Point(2,0), new Point(2, Height));
            e.Graphics.DrawLine(p, new Point(3,0), new Point(3, Height));

            //Top
            p = new Pen(Color.FromArgb(172, 172, 172), 1);
            // The white inner lines start at x = 1, so the grey left column is not overdrawn.
            e.Graphics.DrawLine(p, new Point(0, 0), new Point(Width, 0));
            e.Graphics.DrawLine(Pens.White, new Point(1,1), new Point(Width, 1));

            //Bottom
            e.Graphics.DrawLine(p, new Point(0, Height - 1), new Point(Width, Height - 1));
            // The bottom grey line sits on the last pixel row, Height - 1, and the white line sits
            // above it at Height - 2.
            e.Graphics.DrawLine(Pens.White, new Point(1, Height - 2), new Point(Width, Height - 2));
        }

        private void _resize(object sender, EventArgs e) {
            // ResizeRedraw is not set, so without this only newly exposed area would repaint and
            // the old bottom lines would stay where the edge used to be.
            this.Refresh();
        }
    }
}
