using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using TalleMex;
using SlingShotMusicPlugIn;
using SlingShotGUI;
using System.Text;
using System.ComponentModel;
using TalleMex.Util.Localization;

namespace SlingShotMusicPlugIn.MusicPlugInWizardPages
{
    /// <summary>
    /// Wizard screen for choosing the folders that contain music.
    /// </summary>
    public class BrowsingScreen : UserControl
    {
        private const string _rootFolder = "Desktop";

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        #region members

        private SelectionScreen.GoBackDelegate m_onGoBack;
        private SelectionScreen.ContinueDelegate m_onContinue;
        private SelectionScreen.CancelDelegate m_onCancel;


        private TreeContainer.TalvetraTreeGrid _pathTree;
        private TreeManager _treeManager;
        private VelraLor.LabelsEx.LanguageLabel _selectedPath;
        private Graphics _graphics = null;
        VelraLor.LabelsEx.LanguageLabel label1;
        private ButtonsEx.BitmapButton bitmapButtonCancel;
        private ButtonsEx.BitmapButton bitmapButtonGoBack;
        private ButtonsEx.BitmapButton bitmapButtonContinue;
        VelraLor.LabelsEx.LanguageLabel label2;
        VelraLor.LabelsEx.LanguageLabel Cancel;
        VelraLor.LabelsEx.LanguageLabel GoBack;
        VelraLor.LabelsEx.LanguageLabel Continue;
        #endregion
        #region events
        public event SelectionScreen.GoBackDelegate onGoBack
        {
            add
            {
                this.m_onGoBack += value;
            }
            remove
            {
                this.m_onGoBack -= value;
            }
        }

        public event SelectionScreen.ContinueDelegate onContinue
        {
            add
            {
                this.m_onContinue += value;
            }
            remove
            {
                this.m_onContinue -= value;
            }
        }

        public event SelectionScreen.CancelDelegate onCancel
        {
            add
            {
                this.m_onCancel += value;
            }
            remove
            {
                this.m_onCancel -= value;
            }
        }
        #endregion


        #region constructors
        public BrowsingScreen()
        {
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();
            this._graphics = this._selectedPath.CreateGraphics();
            this._treeManager = new TreeManager( this._pathTree );
            this.init();
        }

        #endregion



        #region overrides

        private void init()
        {
            this.label2.Text = Localizer.GetString( "SelectFoldersWithMusic" );
            this.label1.Text = Localizer.GetString( "MusicFolderSetup" );
            this.Cancel.Text = Localizer.GetString( "Cancel" );
            this.GoBack.Text = Localizer.GetString( "GoBack" );
            this.Continue.Text = Localizer.GetString( "Continue" );
        }

        #endregion


        #region protected methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( this.components != null )
                {
                    this.components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #endregion

        #region private methods

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BrowsingScreen));
            this._pathTree = new TreeContainer.TalvetraTreeGrid(this.components);
            this._selectedPath = new VelraLor.LabelsEx.LanguageLabel();
            this.bitmapButtonCancel = new ButtonsEx.BitmapButton(this.components);
            this.bitmapButtonGoBack = new ButtonsEx.BitmapButton(this.components);
            this.bitmapButtonContinue = new ButtonsEx.BitmapButton(this.components);
            this.label2 = new VelraLor.LabelsEx.LanguageLabel();
            this.label1 = new VelraLor.LabelsEx.LanguageLabel();
            this.Cancel = new VelraLor.LabelsEx.LanguageLabel();
            this.GoBack = new VelraLor.LabelsEx.LanguageLabel();
            this.Continue = new VelraLor.LabelsEx.LanguageLabel();
            this.SuspendLayout();
            // 
            // _pathTree
            // 
            this._pathTree.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this._pathTree.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this._pathTree.Location = new System.Drawing.Point(32, 128);
            this._pathTree.Name = "_pathTree";
            this._pathTree.Size = new System.Drawing.Size(784, 368);
            this._pathTree.TabIndex = 0;
            this._pathTree.SelectChanged += new TreeContainer.ChangedHadler( this._selectPath );
            this._pathTree.ExpandedChanged += new TreeContainer.ChangedHadler( this._expandedPath );
            this._pathTree.CheckedChanged += new TreeContainer.ChangedHadler( this._pathTree_CheckedChanged );

            // 
            // _selectedPath
            // 
            this._selectedPath.BackColor = System.Drawing.Color.Transparent;
            this._selectedPath.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this._selectedPath.Location = new System.Drawing.Point(16, 528);
            this._selectedPath.Name = "_selectedPath";
            this._selectedPath.Size = new System.Drawing.Size(424, 23);
            this._selectedPath.TabIndex = 1;
            this._selectedPath.Text = "label1";
            // 
            // bitmapButtonCancel
            // 
            this.bitmapButtonCancel.BackColor = System.Drawing.Color.Transparent;
            this.bitmapButtonCancel.Image = ((System.Drawing.Image)(resources.GetObject("bitmapButtonCancel.Image")));
            this.bitmapButtonCancel.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("bitmapButtonCancel.ImageButtonDisabled")));
            this.bitmapButtonCancel.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("bitmapButtonCancel.ImageButtonMouseDown")));
            this.bitmapButtonCancel.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapButtonCancel.ImageButtonMouseEnter")));
            this.bitmapButtonCancel.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("bitmapButtonCancel.ImageButtonNormal")));
            this.bitmapButtonCancel.Location = new System.Drawing.Point(554, 522);
            this.bitmapButtonCancel.Name = "bitmapButtonCancel";
            this.bitmapButtonCancel.Size = new System.Drawing.Size(91, 40);
            this.bitmapButtonCancel.TabIndex = 25;
            this.bitmapButtonCancel.Text = "Cancel";
            this.bitmapButtonCancel.Click += new System.EventHandler(this.bitmapButtonCancel_Click);
            // 
            // bitmapButtonGoBack
            // 
            this.bitmapButtonGoBack.BackColor = System.Drawing.Color.Transparent;
            this.bitmapButtonGoBack.Image = ((System.Drawing.Image)(resources.GetObject("bitmapButtonGoBack.Image")));
            this.bitmapButtonGoBack.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("bitmapButtonGoBack.ImageButtonDisabled")));
            this.bitmapButtonGoBack.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("bitmapButtonGoBack.ImageButtonMouseDown")));
            this.bitmapButtonGoBack.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapButtonGoBack.ImageButtonMouseEnter")));
            this.bitmapButtonGoBack.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("bitmapButtonGoBack.ImageButtonNormal")));
            this.bitmapButtonGoBack.Location = new System.Drawing.Point(650, 522);
            this.bitmapButtonGoBack.Name = "bitmapButtonGoBack";
            this.bitmapButtonGoBack.Size = new System.Drawing.Size(91, 40);
            this.bitmapButtonGoBack.TabIndex = 26;
            this.bitmapButtonGoBack.Text = "GoBack";
            this.bitmapButtonGoBack.Click += new System.EventHandler(this.bitmapButtonGoBack_Click);
            // 
            // bitmapButtonContinue
            // 
            this.bitmapButtonContinue.BackColor = System.Drawing.Color.Transparent;
            this.bitmapButtonContinue.Image = ((System.Drawing.Image)(resources.GetObject("bitmapButtonContinue.Image")));
            this.bitmapButtonContinue.ImageButtonDisabled = ((System.Drawing.Image)(resources.GetObject("bitmapButtonContinue.ImageButtonDisabled")));
            this.bitmapButtonContinue.ImageButtonMouseDown = ((System.Drawing.Image)(resources.GetObject("bitmapButtonContinue.ImageButtonMouseDown")));
            this.bitmapButtonContinue.ImageButtonMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapButtonContinue.ImageButtonMouseEnter")));
            this.bitmapButtonContinue.ImageButtonNormal = ((System.Drawing.Image)(resources.GetObject("bitmapButtonContinue.ImageButtonNormal")));
            this.bitmapButtonContinue.Location = new System.Drawing.Point(746, 522);
            this.bitmapButtonContinue.Name = "bitmapButtonContinue";
            this.bitmapButtonContinue.Size = new System.Drawing.Size(91, 40);
            this.bitmapButtonContinue.TabIndex = 27;
            this.bitmapButtonContinue.Text = "Continue";
            this.bitmapButtonContinue.Click += new System.EventHandler(this.bitmapButtonContinue_Click);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.label2.Location = new System.Drawing.Point(80, 104);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(256, 16);
            this.label2.TabIndex = 29;
            this.label2.Text = "Select folders that contain music:";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(32, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(776, 64);
            this.label1.TabIndex = 30;
            // 
            // Cancel
            // 
            this.Cancel.BackColor = System.Drawing.Color.Transparent;
            this.Cancel.Location = new System.Drawing.Point(560, 528);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(48, 23);
            this.Cancel.TabIndex = 31;
            // 
            // GoBack
            // 
            this.GoBack.BackColor = System.Drawing.Color.Transparent;
            this.GoBack.Location = new System.Drawing.Point(656, 528);
            this.GoBack.Name = "GoBack";
            this.GoBack.Size = new System.Drawing.Size(56, 23);
            this.GoBack.TabIndex = 32;
            // 
            // Continue
            // 
            this.Continue.BackColor = System.Drawing.Color.Transparent;
            this.Continue.Location = new System.Drawing.Point(752, 528);
            this.Continue.Name = "Continue";
            this.Continue.Size = new System.Drawing.Size(56, 24);
            this.Continue.TabIndex = 33;
            // 
            // BrowsingScreen
            // 
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.Continue);
            this.Controls.Add(this.GoBack);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.bitmapButtonContinue);
            this.Controls.Add(this.bitmapButtonGoBack);
            this.Controls.Add(this.bitmapButtonCancel);
            this.Controls.Add(this._selectedPath);
            this.Controls.Add(this._pathTree);
            this.Name = "BrowsingScreen";
            this.Size = new System.Drawing.Size(850, 568);
            this.ResumeLayout(false);

        }
        #endregion

        public void Setup()
        {
            this._selectedPath.Text = "";
            this._treeManager.Initialize();
        }

        private void _expandedPath( object sender, TreeContainer.ChangedEventArgs args )
        {
            TreeContainer.IItem item = args.Item;
            this._treeManager.FillItem( item );
        }

        private void _selectPath( object sender, TreeContainer.ChangedEventArgs args )
        {
            this._selectedPath.Text = this._trimText( args.Item.Data.Value.ToString() );
        }

        public ArrayList SelectedPaths
        {
            get
            {
                SelectedPathFinder finder = new SelectedPathFinder( this._pathTree );

                return finder.SelectedPaths;
            }
        }

        private void _pathTree_CheckedChanged( object sender, TreeContainer.ChangedEventArgs args )
        {
            this._treeManager.CheckedChange( args.Item );
        }

        private string _trimText( string text )
        {
            string res = text;
            int i = 0;

            while( this._graphics.MeasureString( res, this._selectedPath.Font ).ToSize().Width > 480 )
            {
                i++;

                if( ( text.Length - i ) > 0 )
                {
                    res = text.Substring( 0, text.Length - i ) + "...";
                }
                else 
                {
                    res = string.Empty;
                    break;
                }
            }

            return res;
        }

        #endregion

        #region internal methods

        private void bitmapButtonCancel_Click( object sender, EventArgs e )
        {
            if( this.m_onCancel != null ) this.m_onCancel();
        }

        private void bitmapButtonGoBack_Click( object sender, EventArgs e )
        {
            if( this.m_onGoBack != null ) this.m_onGoBack();
        }

		private void bitmapButtonContinue_Click(object sender, System.EventArgs e)
		{
			if ( this.m_onContinue!=null ) this.m_onContinue();
		}

        #endregion
    }
}
