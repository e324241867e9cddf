#region using directives

using System;
using SlingShotGUI;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using TalleMex;
using TalleMex.Util;
using TalleMex.Media;

#endregion

namespace SlingShotGUI.SlingShotGUIWizardPages
{
	public partial class PageVideo : MediaPage
	{

		public PageVideo(IContainer container) 
		{
			container.Add(this);
			InitializeComponent();
			init();
		}

    private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PageVideo));
			this.labelSubTitle = new VelraLor.LabelsEx.LanguageLabel();
            this.labelTitle = new VelraLor.LabelsEx.LanguageLabel();
            this.lbVideos = new VelraLor.LabelsEx.LanguageLabel();
            this.SuspendLayout();

            this.selectedTarget.Name = "selectedTarget";


            this.radioButtonAll.Name = "radioButtonAll";
            this.radioButtonAll.Size = new System.Drawing.Size(189, 17);
            this.radioButtonAll.LineAlignment = StringAlignment.Near;
            this.radioButtonAll.Alignment = StringAlignment.Near;

            this.radioButtonSelected.Name = "radioButtonSelected";
            this.radioButtonSelected.Size = new System.Drawing.Size(221, 17);
            this.radioButtonSelected.LineAlignment = StringAlignment.Near;
            this.radioButtonSelected.Alignment = StringAlignment.Near;

            this.checkBoxFrom.Name = "checkBoxFrom";
            this.checkBoxFrom.Size = new System.Drawing.Size(167, 24);

            this.checkBoxTo.Name = "checkBoxTo";
            this.checkBoxTo.Size = new System.Drawing.Size(381, 24);

            this.treeView.Name = "treeView";
            this.treeView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeView_MouseUp);

            this.selectedSource.Location = new System.Drawing.Point(328, 77);
            this.selectedSource.Name = "selectedSource";

            // 
            // labelSubTitle
            // 
            this.labelSubTitle.BackColor = System.Drawing.Color.Transparent;
            this.labelSubTitle.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.labelSubTitle.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.labelSubTitle.Location = new System.Drawing.Point(16, 16);
            this.labelSubTitle.Name = "labelSubTitle";
            this.labelSubTitle.Size = new System.Drawing.Size(512, 40);
            this.labelSubTitle.TabIndex = 46;

            // 
            // labelTitle
            // 
            this.labelTitle.BackColor = System.Drawing.Color.Transparent;
            this.labelTitle.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.labelTitle.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(115)), ((System.Byte)(199)), ((System.Byte)(0)));
            this.labelTitle.Location = new System.Drawing.Point(16, 0);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(168, 23);
            this.labelTitle.TabIndex = 45;

            // 
            // lbVideos
            // 
            this.lbVideos.BackColor = System.Drawing.Color.Transparent;
            this.lbVideos.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lbVideos.ForeColor = System.Drawing.Color.DimGray;
            this.lbVideos.Location = new System.Drawing.Point(16, 240);
            this.lbVideos.Name = "lbVideos";
            this.lbVideos.Size = new System.Drawing.Size(112, 32);
            this.lbVideos.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lbVideos.TabIndex = 145;

            //PageVideo
            //
            this.BackColor = System.Drawing.Color.Black;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.lbVideos);
            this.Controls.Add(this.labelSubTitle);
            this.Controls.Add(this.labelTitle);
            this.Name = "PageVideo";
            this.Size = new System.Drawing.Size(550, 362);

            this.Controls.SetChildIndex(this.labelTitle, 0);
            this.Controls.SetChildIndex(this.labelSubTitle, 0);
            this.Controls.SetChildIndex(this.lbVideos, 0);
            this.Controls.SetChildIndex(this.selectedTarget, 0);
            this.Controls.SetChildIndex(this.selectedSource, 0);
            this.Controls.SetChildIndex(this.radioButtonAll, 0);
            this.Controls.SetChildIndex(this.radioButtonSelected, 0);
            this.Controls.SetChildIndex(this.checkBoxFrom, 0);
            this.Controls.SetChildIndex(this.checkBoxTo, 0);

            ResumeLayout(false);
		}

		private VelraLor.LabelsEx.LanguageLabel labelSubTitle;
		private VelraLor.LabelsEx.LanguageLabel labelTitle;
        private VelraLor.LabelsEx.LanguageLabel lbVideos;

        private System.ComponentModel.IContainer components;
	}
}
