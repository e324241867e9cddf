namespace LorreRenLauncher
{
    public partial class MainForm
    {
        private System.Windows.Forms.NotifyIcon notifyIcon;
        private System.Windows.Forms.ContextMenu contextMenu;
        private System.Windows.Forms.MenuItem menuItemStart;
        private System.Windows.Forms.MenuItem menuItemSeparator1;
        private System.Windows.Forms.MenuItem menuItemDetectDevices;
        private System.Windows.Forms.MenuItem menuItemLaunchOnStartup;
        private System.Windows.Forms.MenuItem menuItemExit;
        private System.Windows.Forms.MenuItem menuItemSeparator2;
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainForm));
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenu = new System.Windows.Forms.ContextMenu();
            this.menuItemStart = new System.Windows.Forms.MenuItem();
            this.menuItemSeparator1 = new System.Windows.Forms.MenuItem();
            this.menuItemDetectDevices = new System.Windows.Forms.MenuItem();
            this.menuItemLaunchOnStartup = new System.Windows.Forms.MenuItem();
            this.menuItemSeparator2 = new System.Windows.Forms.MenuItem();
            this.menuItemExit = new System.Windows.Forms.MenuItem();
            // 
            // notifyIcon
            // 
            this.notifyIcon.ContextMenu = this.contextMenu;
            this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
            this.notifyIcon.Text = "TalvetraMobile MEDIA";
            this.notifyIcon.Visible = true;
            this.notifyIcon.DoubleClick += new System.EventHandler(this.notifyIcon_DoubleClick);
            // 
            // contextMenu
            // 
            this.contextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                this.menuItemStart,
                this.menuItemSeparator1,
                this.menuItemDetectDevices,
                this.menuItemLaunchOnStartup,
                this.menuItemSeparator2,
                this.menuItemExit});
            // 
            // menuItemStart
            // 
            this.menuItemStart.DefaultItem = true;
            this.menuItemStart.Index = 0;
            this.menuItemStart.Text = "Start TalvetraMobile MEDIA";
            this.menuItemStart.Click += new System.EventHandler(this.menuItemStart_Click);
            // 
            // menuItemSeparator1
            // 
            this.menuItemSeparator1.Index = 1;
            this.menuItemSeparator1.Text = "-";
            // 
            // menuItemDetectDevices
            // 
            this.menuItemDetectDevices.Checked = true;
            this.menuItemDetectDevices.Index = 2;
            this.menuItemDetectDevices.Text = "Detect Devices";
            this.menuItemDetectDevices.Click += new System.EventHandler(this.menuItemDetectDevices_Click);
            // 
            // menuItemLaunchOnStartup
            // 
            this.menuItemLaunchOnStartup.Index = 3;
            this.menuItemLaunchOnStartup.Text = "Launch On Startup";
            this.menuItemLaunchOnStartup.Click += new System.EventHandler(this.menuItemLaunchOnStartup_Click);
            // 
            // menuItemSeparator2
            // 
            this.menuItemSeparator2.Index = 4;
            this.menuItemSeparator2.Text = "-";
            // 
            // menuItemExit
            // 
            this.menuItemExit.Index = 5;
            this.menuItemExit.Text = "Exit";
            this.menuItemExit.Click += new System.EventHandler(this.menuItemExit_Click);
            // 
            // MainForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Name = "MainForm";
            this.Opacity = 0;
            this.ShowInTaskbar = false;
            this.Text = "MainForm";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.MainForm_Closing);
            this.Load += new System.EventHandler(this.MainForm_Load);
        }

        #endregion
    }
}
