namespace VelraLor.Preview
{
	public partial class PreView
	{
		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PreView));
			this.fennoRex1 = new FennoRex.FennoRex(this.components);
			this._movedPanel = new System.Windows.Forms.Panel();
			this._item25 = new ShowedItem();
			this.bitmapCheckBox79 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox80 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox81 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox82 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox83 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox84 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox85 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox86 = new ButtonsEx.BitmapCheckBox(this.components);
			this._item24 = new ShowedItem();
			this.bitmapCheckBox87 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox88 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox89 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox90 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox91 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox92 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox93 = new ButtonsEx.BitmapCheckBox(this.components);
			this._item23 = new ShowedItem();
			this.bitmapCheckBox94 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox95 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox96 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox97 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox98 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox99 = new ButtonsEx.BitmapCheckBox(this.components);
			this._item22 = new ShowedItem();
			this.bitmapCheckBox100 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox101 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox102 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox103 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox104 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox105 = new ButtonsEx.BitmapCheckBox(this.components);
			this._item21 = new ShowedItem();
			this.bitmapCheckBox106 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox107 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox108 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox109 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox110 = new ButtonsEx.BitmapCheckBox(this.components);
			this._item20 = new ShowedItem();
			this.bitmapCheckBox1 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox37 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox38 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox39 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox40 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox41 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox42 = new ButtonsEx.BitmapCheckBox(this.components);
			this._item19 = new ShowedItem();
			this.bitmapCheckBox2 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox43 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox44 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox45 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox46 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox47 = new ButtonsEx.BitmapCheckBox(this.components);
			this._item18 = new ShowedItem();
			this.bitmapCheckBox3 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox48 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox49 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox50 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox51 = new ButtonsEx.BitmapCheckBox(this.components);
			this._item17 = new ShowedItem();
			this.bitmapCheckBox4 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox52 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox53 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox54 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox55 = new ButtonsEx.BitmapCheckBox(this.components);
			this._item16 = new ShowedItem();
			this.bitmapCheckBox5 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox56 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox57 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox58 = new ButtonsEx.BitmapCheckBox(this.components);
			this._item15 = new ShowedItem();
			this.bitmapCheckBox6 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox25 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox26 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox27 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox28 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox29 = new ButtonsEx.BitmapCheckBox(this.components);
			this._item10 = new ShowedItem();
			this.bitmapCheckBox7 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox30 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox31 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox32 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox33 = new ButtonsEx.BitmapCheckBox(this.components);
			this._item5 = new ShowedItem();
			this.bitmapCheckBox8 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox34 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox35 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox36 = new ButtonsEx.BitmapCheckBox(this.components);
			this._item14 = new ShowedItem();
			this.bitmapCheckBox9 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox10 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox11 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox12 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox13 = new ButtonsEx.BitmapCheckBox(this.components);
			this._item9 = new ShowedItem();
			this.bitmapCheckBox14 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox15 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox16 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox17 = new ButtonsEx.BitmapCheckBox(this.components);
			this._item4 = new ShowedItem();
			this.bitmapCheckBox18 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox19 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox20 = new ButtonsEx.BitmapCheckBox(this.components);
			this._item13 = new ShowedItem();
			this.bitmapCheckBox21 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox22 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox23 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox24 = new ButtonsEx.BitmapCheckBox(this.components);
			this._item8 = new ShowedItem();
			this.bitmapCheckBox59 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox60 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox61 = new ButtonsEx.BitmapCheckBox(this.components);
			this._item3 = new ShowedItem();
			this.bitmapCheckBox62 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox63 = new ButtonsEx.BitmapCheckBox(this.components);
			this._item12 = new ShowedItem();
			this.bitmapCheckBox64 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox65 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox66 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox67 = new ButtonsEx.BitmapCheckBox(this.components);
			this._item7 = new ShowedItem();
			this.bitmapCheckBox68 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox69 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox70 = new ButtonsEx.BitmapCheckBox(this.components);
			this._item2 = new ShowedItem();
			this.bitmapCheckBox71 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox72 = new ButtonsEx.BitmapCheckBox(this.components);
			this._item11 = new ShowedItem();
			this.bitmapCheckBox73 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox74 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox75 = new ButtonsEx.BitmapCheckBox(this.components);
			this._item6 = new ShowedItem();
			this.bitmapCheckBox76 = new ButtonsEx.BitmapCheckBox(this.components);
			this.bitmapCheckBox77 = new ButtonsEx.BitmapCheckBox(this.components);
			this._item1 = new ShowedItem();
			this.bitmapCheckBox78 = new ButtonsEx.BitmapCheckBox(this.components);
			this._movedPanel.SuspendLayout();
			this._item25.SuspendLayout();
			this._item24.SuspendLayout();
			this._item23.SuspendLayout();
			this._item22.SuspendLayout();
			this._item21.SuspendLayout();
			this._item20.SuspendLayout();
			this._item19.SuspendLayout();
			this._item18.SuspendLayout();
			this._item17.SuspendLayout();
			this._item16.SuspendLayout();
			this._item15.SuspendLayout();
			this._item10.SuspendLayout();
			this._item5.SuspendLayout();
			this._item14.SuspendLayout();
			this._item9.SuspendLayout();
			this._item4.SuspendLayout();
			this._item13.SuspendLayout();
			this._item8.SuspendLayout();
			this._item3.SuspendLayout();
			this._item12.SuspendLayout();
			this._item7.SuspendLayout();
			this._item2.SuspendLayout();
			this._item11.SuspendLayout();
			this._item6.SuspendLayout();
			this._item1.SuspendLayout();
			this.SuspendLayout();
			// 
			// fennoRex1
			// 
			this.fennoRex1.ArrowDown = ((System.Drawing.Image)(resources.GetObject("fennoRex1.ArrowDown")));
			this.fennoRex1.ArrowUp = ((System.Drawing.Image)(resources.GetObject("fennoRex1.ArrowUp")));
			this.fennoRex1.DownArrovDown = ((System.Drawing.Image)(resources.GetObject("fennoRex1.DownArrovDown")));
			this.fennoRex1.DownArrovUp = ((System.Drawing.Image)(resources.GetObject("fennoRex1.DownArrovUp")));
			this.fennoRex1.LargeChange = 2;
			this.fennoRex1.Location = new System.Drawing.Point(764, 1);
			this.fennoRex1.Maximum = 100;
			this.fennoRex1.Minimum = 0;
			this.fennoRex1.Name = "fennoRex1";
			this.fennoRex1.OverArrowDown = ((System.Drawing.Image)(resources.GetObject("fennoRex1.OverArrowDown")));
			this.fennoRex1.OverArrowUp = ((System.Drawing.Image)(resources.GetObject("fennoRex1.OverArrowUp")));
			this.fennoRex1.Size = new System.Drawing.Size(17, 490);
			this.fennoRex1.SmallChange = 1;
			this.fennoRex1.TabIndex = 0;
			this.fennoRex1.Value = 0;
			this.fennoRex1.Visible = false;
			this.fennoRex1.ScrollEvent += new System.EventHandler(this._scroll);
			// 
			// _movedPanel
			// 
			this._movedPanel.Controls.Add(this._item25);
			this._movedPanel.Controls.Add(this._item24);
			this._movedPanel.Controls.Add(this._item23);
			this._movedPanel.Controls.Add(this._item22);
			this._movedPanel.Controls.Add(this._item21);
			this._movedPanel.Controls.Add(this._item20);
			this._movedPanel.Controls.Add(this._item19);
			this._movedPanel.Controls.Add(this._item18);
			this._movedPanel.Controls.Add(this._item17);
			this._movedPanel.Controls.Add(this._item16);
			this._movedPanel.Controls.Add(this._item15);
			this._movedPanel.Controls.Add(this._item10);
			this._movedPanel.Controls.Add(this._item5);
			this._movedPanel.Controls.Add(this._item14);
			this._movedPanel.Controls.Add(this._item9);
			this._movedPanel.Controls.Add(this._item4);
			this._movedPanel.Controls.Add(this._item13);
			this._movedPanel.Controls.Add(this._item8);
			this._movedPanel.Controls.Add(this._item3);
			this._movedPanel.Controls.Add(this._item12);
			this._movedPanel.Controls.Add(this._item7);
			this._movedPanel.Controls.Add(this._item2);
			this._movedPanel.Controls.Add(this._item11);
			this._movedPanel.Controls.Add(this._item6);
			this._movedPanel.Controls.Add(this._item1);
			this._movedPanel.Location = new System.Drawing.Point(0, 0);
			this._movedPanel.Name = "_movedPanel";
			this._movedPanel.Size = new System.Drawing.Size(762, 760);
			this._movedPanel.TabIndex = 1;
			// 
			// _item25
			// 
			this._item25.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_item25.BackgroundImage")));
			this._item25.Controls.Add(this.bitmapCheckBox79);
			this._item25.Controls.Add(this.bitmapCheckBox80);
			this._item25.Controls.Add(this.bitmapCheckBox81);
			this._item25.Controls.Add(this.bitmapCheckBox82);
			this._item25.Controls.Add(this.bitmapCheckBox83);
			this._item25.Controls.Add(this.bitmapCheckBox84);
			this._item25.Controls.Add(this.bitmapCheckBox85);
			this._item25.Controls.Add(this.bitmapCheckBox86);
			this._item25.Index = 0;
			this._item25.IsSelected = false;
			this._item25.LabelText = "";
			this._item25.Location = new System.Drawing.Point(612, 608);
			this._item25.Name = "_item25";
			this._item25.Size = new System.Drawing.Size(143, 142);
			this._item25.TabIndex = 45;
			this._item25.Visible = false;
			// 
			// bitmapCheckBox79
			// 
			this.bitmapCheckBox79.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox79.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox79.Image")));
			this.bitmapCheckBox79.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox79.ImageCheckedMouseEnter")));
			this.bitmapCheckBox79.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox79.ImageCheckedNormal")));
			this.bitmapCheckBox79.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox79.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox79.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox79.ImageUncheckedNormal")));
			this.bitmapCheckBox79.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox79.Name = "bitmapCheckBox79";
			this.bitmapCheckBox79.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox79.TabIndex = 0;
			this.bitmapCheckBox79.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox80
			// 
			this.bitmapCheckBox80.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox80.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox80.Image")));
			this.bitmapCheckBox80.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox80.ImageCheckedMouseEnter")));
			this.bitmapCheckBox80.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox80.ImageCheckedNormal")));
			this.bitmapCheckBox80.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox80.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox80.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox80.ImageUncheckedNormal")));
			this.bitmapCheckBox80.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox80.Name = "bitmapCheckBox80";
			this.bitmapCheckBox80.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox80.TabIndex = 0;
			this.bitmapCheckBox80.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox81
			// 
			this.bitmapCheckBox81.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox81.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox81.Image")));
			this.bitmapCheckBox81.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox81.ImageCheckedMouseEnter")));
			this.bitmapCheckBox81.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox81.ImageCheckedNormal")));
			this.bitmapCheckBox81.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox81.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox81.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox81.ImageUncheckedNormal")));
			this.bitmapCheckBox81.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox81.Name = "bitmapCheckBox81";
			this.bitmapCheckBox81.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox81.TabIndex = 0;
			this.bitmapCheckBox81.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox82
			// 
			this.bitmapCheckBox82.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox82.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox82.Image")));
			this.bitmapCheckBox82.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox82.ImageCheckedMouseEnter")));
			this.bitmapCheckBox82.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox82.ImageCheckedNormal")));
			this.bitmapCheckBox82.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox82.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox82.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox82.ImageUncheckedNormal")));
			this.bitmapCheckBox82.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox82.Name = "bitmapCheckBox82";
			this.bitmapCheckBox82.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox82.TabIndex = 0;
			this.bitmapCheckBox82.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox83
			// 
			this.bitmapCheckBox83.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox83.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox83.Image")));
			this.bitmapCheckBox83.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox83.ImageCheckedMouseEnter")));
			this.bitmapCheckBox83.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox83.ImageCheckedNormal")));
			this.bitmapCheckBox83.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox83.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox83.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox83.ImageUncheckedNormal")));
			this.bitmapCheckBox83.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox83.Name = "bitmapCheckBox83";
			this.bitmapCheckBox83.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox83.TabIndex = 0;
			this.bitmapCheckBox83.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox84
			// 
			this.bitmapCheckBox84.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox84.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox84.Image")));
			this.bitmapCheckBox84.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox84.ImageCheckedMouseEnter")));
			this.bitmapCheckBox84.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox84.ImageCheckedNormal")));
			this.bitmapCheckBox84.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox84.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox84.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox84.ImageUncheckedNormal")));
			this.bitmapCheckBox84.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox84.Name = "bitmapCheckBox84";
			this.bitmapCheckBox84.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox84.TabIndex = 0;
			this.bitmapCheckBox84.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox85
			// 
			this.bitmapCheckBox85.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox85.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox85.Image")));
			this.bitmapCheckBox85.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox85.ImageCheckedMouseEnter")));
			this.bitmapCheckBox85.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox85.ImageCheckedNormal")));
			this.bitmapCheckBox85.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox85.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox85.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox85.ImageUncheckedNormal")));
			this.bitmapCheckBox85.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox85.Name = "bitmapCheckBox85";
			this.bitmapCheckBox85.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox85.TabIndex = 0;
			this.bitmapCheckBox85.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox86
			// 
			this.bitmapCheckBox86.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox86.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox86.Image")));
			this.bitmapCheckBox86.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox86.ImageCheckedMouseEnter")));
			this.bitmapCheckBox86.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox86.ImageCheckedNormal")));
			this.bitmapCheckBox86.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox86.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox86.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox86.ImageUncheckedNormal")));
			this.bitmapCheckBox86.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox86.Name = "bitmapCheckBox86";
			this.bitmapCheckBox86.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox86.TabIndex = 0;
			this.bitmapCheckBox86.Text = "bitmapCheckBox1";
			// 
			// _item24
			// 
			this._item24.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_item24.BackgroundImage")));
			this._item24.Controls.Add(this.bitmapCheckBox87);
			this._item24.Controls.Add(this.bitmapCheckBox88);
			this._item24.Controls.Add(this.bitmapCheckBox89);
			this._item24.Controls.Add(this.bitmapCheckBox90);
			this._item24.Controls.Add(this.bitmapCheckBox91);
			this._item24.Controls.Add(this.bitmapCheckBox92);
			this._item24.Controls.Add(this.bitmapCheckBox93);
			this._item24.Index = 0;
			this._item24.IsSelected = false;
			this._item24.LabelText = "";
			this._item24.Location = new System.Drawing.Point(461, 608);
			this._item24.Name = "_item24";
			this._item24.Size = new System.Drawing.Size(143, 142);
			this._item24.TabIndex = 44;
			this._item24.Visible = false;
			// 
			// bitmapCheckBox87
			// 
			this.bitmapCheckBox87.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox87.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox87.Image")));
			this.bitmapCheckBox87.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox87.ImageCheckedMouseEnter")));
			this.bitmapCheckBox87.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox87.ImageCheckedNormal")));
			this.bitmapCheckBox87.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox87.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox87.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox87.ImageUncheckedNormal")));
			this.bitmapCheckBox87.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox87.Name = "bitmapCheckBox87";
			this.bitmapCheckBox87.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox87.TabIndex = 0;
			this.bitmapCheckBox87.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox88
			// 
			this.bitmapCheckBox88.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox88.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox88.Image")));
			this.bitmapCheckBox88.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox88.ImageCheckedMouseEnter")));
			this.bitmapCheckBox88.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox88.ImageCheckedNormal")));
			this.bitmapCheckBox88.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox88.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox88.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox88.ImageUncheckedNormal")));
			this.bitmapCheckBox88.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox88.Name = "bitmapCheckBox88";
			this.bitmapCheckBox88.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox88.TabIndex = 0;
			this.bitmapCheckBox88.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox89
			// 
			this.bitmapCheckBox89.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox89.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox89.Image")));
			this.bitmapCheckBox89.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox89.ImageCheckedMouseEnter")));
			this.bitmapCheckBox89.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox89.ImageCheckedNormal")));
			this.bitmapCheckBox89.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox89.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox89.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox89.ImageUncheckedNormal")));
			this.bitmapCheckBox89.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox89.Name = "bitmapCheckBox89";
			this.bitmapCheckBox89.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox89.TabIndex = 0;
			this.bitmapCheckBox89.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox90
			// 
			this.bitmapCheckBox90.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox90.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox90.Image")));
			this.bitmapCheckBox90.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox90.ImageCheckedMouseEnter")));
			this.bitmapCheckBox90.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox90.ImageCheckedNormal")));
			this.bitmapCheckBox90.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox90.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox90.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox90.ImageUncheckedNormal")));
			this.bitmapCheckBox90.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox90.Name = "bitmapCheckBox90";
			this.bitmapCheckBox90.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox90.TabIndex = 0;
			this.bitmapCheckBox90.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox91
			// 
			this.bitmapCheckBox91.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox91.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox91.Image")));
			this.bitmapCheckBox91.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox91.ImageCheckedMouseEnter")));
			this.bitmapCheckBox91.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox91.ImageCheckedNormal")));
			this.bitmapCheckBox91.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox91.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox91.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox91.ImageUncheckedNormal")));
			this.bitmapCheckBox91.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox91.Name = "bitmapCheckBox91";
			this.bitmapCheckBox91.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox91.TabIndex = 0;
			this.bitmapCheckBox91.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox92
			// 
			this.bitmapCheckBox92.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox92.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox92.Image")));
			this.bitmapCheckBox92.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox92.ImageCheckedMouseEnter")));
			this.bitmapCheckBox92.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox92.ImageCheckedNormal")));
			this.bitmapCheckBox92.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox92.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox92.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox92.ImageUncheckedNormal")));
			this.bitmapCheckBox92.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox92.Name = "bitmapCheckBox92";
			this.bitmapCheckBox92.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox92.TabIndex = 0;
			this.bitmapCheckBox92.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox93
			// 
			this.bitmapCheckBox93.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox93.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox93.Image")));
			this.bitmapCheckBox93.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox93.ImageCheckedMouseEnter")));
			this.bitmapCheckBox93.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox93.ImageCheckedNormal")));
			this.bitmapCheckBox93.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox93.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox93.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox93.ImageUncheckedNormal")));
			this.bitmapCheckBox93.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox93.Name = "bitmapCheckBox93";
			this.bitmapCheckBox93.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox93.TabIndex = 0;
			this.bitmapCheckBox93.Text = "bitmapCheckBox1";
			// 
			// _item23
			// 
			this._item23.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_item23.BackgroundImage")));
			this._item23.Controls.Add(this.bitmapCheckBox94);
			this._item23.Controls.Add(this.bitmapCheckBox95);
			this._item23.Controls.Add(this.bitmapCheckBox96);
			this._item23.Controls.Add(this.bitmapCheckBox97);
			this._item23.Controls.Add(this.bitmapCheckBox98);
			this._item23.Controls.Add(this.bitmapCheckBox99);
			this._item23.Index = 0;
			this._item23.IsSelected = false;
			this._item23.LabelText = "";
			this._item23.Location = new System.Drawing.Point(311, 608);
			this._item23.Name = "_item23";
			this._item23.Size = new System.Drawing.Size(143, 142);
			this._item23.TabIndex = 43;
			this._item23.Visible = false;
			// 
			// bitmapCheckBox94
			// 
			this.bitmapCheckBox94.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox94.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox94.Image")));
			this.bitmapCheckBox94.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox94.ImageCheckedMouseEnter")));
			this.bitmapCheckBox94.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox94.ImageCheckedNormal")));
			this.bitmapCheckBox94.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox94.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox94.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox94.ImageUncheckedNormal")));
			this.bitmapCheckBox94.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox94.Name = "bitmapCheckBox94";
			this.bitmapCheckBox94.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox94.TabIndex = 0;
			this.bitmapCheckBox94.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox95
			// 
			this.bitmapCheckBox95.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox95.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox95.Image")));
			this.bitmapCheckBox95.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox95.ImageCheckedMouseEnter")));
			this.bitmapCheckBox95.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox95.ImageCheckedNormal")));
			this.bitmapCheckBox95.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox95.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox95.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox95.ImageUncheckedNormal")));
			this.bitmapCheckBox95.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox95.Name = "bitmapCheckBox95";
			this.bitmapCheckBox95.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox95.TabIndex = 0;
			this.bitmapCheckBox95.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox96
			// 
			this.bitmapCheckBox96.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox96.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox96.Image")));
			this.bitmapCheckBox96.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox96.ImageCheckedMouseEnter")));
			this.bitmapCheckBox96.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox96.ImageCheckedNormal")));
			this.bitmapCheckBox96.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox96.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox96.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox96.ImageUncheckedNormal")));
			this.bitmapCheckBox96.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox96.Name = "bitmapCheckBox96";
			this.bitmapCheckBox96.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox96.TabIndex = 0;
			this.bitmapCheckBox96.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox97
			// 
			this.bitmapCheckBox97.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox97.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox97.Image")));
			this.bitmapCheckBox97.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox97.ImageCheckedMouseEnter")));
			this.bitmapCheckBox97.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox97.ImageCheckedNormal")));
			this.bitmapCheckBox97.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox97.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox97.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox97.ImageUncheckedNormal")));
			this.bitmapCheckBox97.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox97.Name = "bitmapCheckBox97";
			this.bitmapCheckBox97.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox97.TabIndex = 0;
			this.bitmapCheckBox97.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox98
			// 
			this.bitmapCheckBox98.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox98.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox98.Image")));
			this.bitmapCheckBox98.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox98.ImageCheckedMouseEnter")));
			this.bitmapCheckBox98.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox98.ImageCheckedNormal")));
			this.bitmapCheckBox98.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox98.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox98.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox98.ImageUncheckedNormal")));
			this.bitmapCheckBox98.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox98.Name = "bitmapCheckBox98";
			this.bitmapCheckBox98.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox98.TabIndex = 0;
			this.bitmapCheckBox98.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox99
			// 
			this.bitmapCheckBox99.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox99.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox99.Image")));
			this.bitmapCheckBox99.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox99.ImageCheckedMouseEnter")));
			this.bitmapCheckBox99.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox99.ImageCheckedNormal")));
			this.bitmapCheckBox99.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox99.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox99.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox99.ImageUncheckedNormal")));
			this.bitmapCheckBox99.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox99.Name = "bitmapCheckBox99";
			this.bitmapCheckBox99.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox99.TabIndex = 0;
			this.bitmapCheckBox99.Text = "bitmapCheckBox1";
			// 
			// _item22
			// 
			this._item22.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_item22.BackgroundImage")));
			this._item22.Controls.Add(this.bitmapCheckBox100);
			this._item22.Controls.Add(this.bitmapCheckBox101);
			this._item22.Controls.Add(this.bitmapCheckBox102);
			this._item22.Controls.Add(this.bitmapCheckBox103);
			this._item22.Controls.Add(this.bitmapCheckBox104);
			this._item22.Controls.Add(this.bitmapCheckBox105);
			this._item22.Index = 0;
			this._item22.IsSelected = false;
			this._item22.LabelText = "";
			this._item22.Location = new System.Drawing.Point(159, 608);
			this._item22.Name = "_item22";
			this._item22.Size = new System.Drawing.Size(143, 142);
			this._item22.TabIndex = 42;
			this._item22.Visible = false;
			// 
			// bitmapCheckBox100
			// 
			this.bitmapCheckBox100.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox100.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox100.Image")));
			this.bitmapCheckBox100.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox100.ImageCheckedMouseEnter")));
			this.bitmapCheckBox100.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox100.ImageCheckedNormal")));
			this.bitmapCheckBox100.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox100.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox100.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox100.ImageUncheckedNormal")));
			this.bitmapCheckBox100.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox100.Name = "bitmapCheckBox100";
			this.bitmapCheckBox100.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox100.TabIndex = 0;
			this.bitmapCheckBox100.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox101
			// 
			this.bitmapCheckBox101.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox101.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox101.Image")));
			this.bitmapCheckBox101.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox101.ImageCheckedMouseEnter")));
			this.bitmapCheckBox101.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox101.ImageCheckedNormal")));
			this.bitmapCheckBox101.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox101.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox101.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox101.ImageUncheckedNormal")));
			this.bitmapCheckBox101.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox101.Name = "bitmapCheckBox101";
			this.bitmapCheckBox101.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox101.TabIndex = 0;
			this.bitmapCheckBox101.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox102
			// 
			this.bitmapCheckBox102.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox102.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox102.Image")));
			this.bitmapCheckBox102.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox102.ImageCheckedMouseEnter")));
			this.bitmapCheckBox102.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox102.ImageCheckedNormal")));
			this.bitmapCheckBox102.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox102.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox102.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox102.ImageUncheckedNormal")));
			this.bitmapCheckBox102.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox102.Name = "bitmapCheckBox102";
			this.bitmapCheckBox102.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox102.TabIndex = 0;
			this.bitmapCheckBox102.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox103
			// 
			this.bitmapCheckBox103.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox103.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox103.Image")));
			this.bitmapCheckBox103.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox103.ImageCheckedMouseEnter")));
			this.bitmapCheckBox103.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox103.ImageCheckedNormal")));
			this.bitmapCheckBox103.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox103.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox103.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox103.ImageUncheckedNormal")));
			this.bitmapCheckBox103.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox103.Name = "bitmapCheckBox103";
			this.bitmapCheckBox103.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox103.TabIndex = 0;
			this.bitmapCheckBox103.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox104
			// 
			this.bitmapCheckBox104.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox104.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox104.Image")));
			this.bitmapCheckBox104.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox104.ImageCheckedMouseEnter")));
			this.bitmapCheckBox104.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox104.ImageCheckedNormal")));
			this.bitmapCheckBox104.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox104.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox104.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox104.ImageUncheckedNormal")));
			this.bitmapCheckBox104.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox104.Name = "bitmapCheckBox104";
			this.bitmapCheckBox104.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox104.TabIndex = 0;
			this.bitmapCheckBox104.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox105
			// 
			this.bitmapCheckBox105.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox105.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox105.Image")));
			this.bitmapCheckBox105.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox105.ImageCheckedMouseEnter")));
			this.bitmapCheckBox105.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox105.ImageCheckedNormal")));
			this.bitmapCheckBox105.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox105.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox105.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox105.ImageUncheckedNormal")));
			this.bitmapCheckBox105.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox105.Name = "bitmapCheckBox105";
			this.bitmapCheckBox105.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox105.TabIndex = 0;
			this.bitmapCheckBox105.Text = "bitmapCheckBox1";
			// 
			// _item21
			// 
			this._item21.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_item21.BackgroundImage")));
			this._item21.Controls.Add(this.bitmapCheckBox106);
			this._item21.Controls.Add(this.bitmapCheckBox107);
			this._item21.Controls.Add(this.bitmapCheckBox108);
			this._item21.Controls.Add(this.bitmapCheckBox109);
			this._item21.Controls.Add(this.bitmapCheckBox110);
			this._item21.Index = 0;
			this._item21.IsSelected = false;
			this._item21.LabelText = "";
			this._item21.Location = new System.Drawing.Point(7, 608);
			this._item21.Name = "_item21";
			this._item21.Size = new System.Drawing.Size(143, 142);
			this._item21.TabIndex = 41;
			this._item21.Visible = false;
			// 
			// bitmapCheckBox106
			// 
			this.bitmapCheckBox106.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox106.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox106.Image")));
			this.bitmapCheckBox106.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox106.ImageCheckedMouseEnter")));
			this.bitmapCheckBox106.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox106.ImageCheckedNormal")));
			this.bitmapCheckBox106.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox106.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox106.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox106.ImageUncheckedNormal")));
			this.bitmapCheckBox106.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox106.Name = "bitmapCheckBox106";
			this.bitmapCheckBox106.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox106.TabIndex = 0;
			this.bitmapCheckBox106.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox107
			// 
			this.bitmapCheckBox107.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox107.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox107.Image")));
			this.bitmapCheckBox107.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox107.ImageCheckedMouseEnter")));
			this.bitmapCheckBox107.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox107.ImageCheckedNormal")));
			this.bitmapCheckBox107.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox107.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox107.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox107.ImageUncheckedNormal")));
			this.bitmapCheckBox107.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox107.Name = "bitmapCheckBox107";
			this.bitmapCheckBox107.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox107.TabIndex = 0;
			this.bitmapCheckBox107.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox108
			// 
			this.bitmapCheckBox108.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox108.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox108.Image")));
			this.bitmapCheckBox108.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox108.ImageCheckedMouseEnter")));
			this.bitmapCheckBox108.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox108.ImageCheckedNormal")));
			this.bitmapCheckBox108.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox108.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox108.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox108.ImageUncheckedNormal")));
			this.bitmapCheckBox108.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox108.Name = "bitmapCheckBox108";
			this.bitmapCheckBox108.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox108.TabIndex = 0;
			this.bitmapCheckBox108.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox109
			// 
			this.bitmapCheckBox109.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox109.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox109.Image")));
			this.bitmapCheckBox109.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox109.ImageCheckedMouseEnter")));
			this.bitmapCheckBox109.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox109.ImageCheckedNormal")));
			this.bitmapCheckBox109.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox109.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox109.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox109.ImageUncheckedNormal")));
			this.bitmapCheckBox109.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox109.Name = "bitmapCheckBox109";
			this.bitmapCheckBox109.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox109.TabIndex = 0;
			this.bitmapCheckBox109.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox110
			// 
			this.bitmapCheckBox110.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox110.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox110.Image")));
			this.bitmapCheckBox110.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox110.ImageCheckedMouseEnter")));
			this.bitmapCheckBox110.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox110.ImageCheckedNormal")));
			this.bitmapCheckBox110.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox110.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox110.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox110.ImageUncheckedNormal")));
			this.bitmapCheckBox110.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox110.Name = "bitmapCheckBox110";
			this.bitmapCheckBox110.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox110.TabIndex = 0;
			this.bitmapCheckBox110.Text = "bitmapCheckBox1";
			// 
			// _item20
			// 
			this._item20.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_item20.BackgroundImage")));
			this._item20.Controls.Add(this.bitmapCheckBox1);
			this._item20.Controls.Add(this.bitmapCheckBox37);
			this._item20.Controls.Add(this.bitmapCheckBox38);
			this._item20.Controls.Add(this.bitmapCheckBox39);
			this._item20.Controls.Add(this.bitmapCheckBox40);
			this._item20.Controls.Add(this.bitmapCheckBox41);
			this._item20.Controls.Add(this.bitmapCheckBox42);
			this._item20.Index = 0;
			this._item20.IsSelected = false;
			this._item20.LabelText = "";
			this._item20.Location = new System.Drawing.Point(612, 458);
			this._item20.Name = "_item20";
			this._item20.Size = new System.Drawing.Size(143, 142);
			this._item20.TabIndex = 40;
			this._item20.Visible = false;
			// 
			// bitmapCheckBox1
			// 
			this.bitmapCheckBox1.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox1.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox1.Image")));
			this.bitmapCheckBox1.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox1.ImageCheckedMouseEnter")));
			this.bitmapCheckBox1.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox1.ImageCheckedNormal")));
			this.bitmapCheckBox1.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox1.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox1.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox1.ImageUncheckedNormal")));
			this.bitmapCheckBox1.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox1.Name = "bitmapCheckBox1";
			this.bitmapCheckBox1.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox1.TabIndex = 0;
			this.bitmapCheckBox1.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox37
			// 
			this.bitmapCheckBox37.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox37.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox37.Image")));
			this.bitmapCheckBox37.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox37.ImageCheckedMouseEnter")));
			this.bitmapCheckBox37.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox37.ImageCheckedNormal")));
			this.bitmapCheckBox37.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox37.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox37.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox37.ImageUncheckedNormal")));
			this.bitmapCheckBox37.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox37.Name = "bitmapCheckBox37";
			this.bitmapCheckBox37.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox37.TabIndex = 0;
			this.bitmapCheckBox37.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox38
			// 
			this.bitmapCheckBox38.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox38.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox38.Image")));
			this.bitmapCheckBox38.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox38.ImageCheckedMouseEnter")));
			this.bitmapCheckBox38.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox38.ImageCheckedNormal")));
			this.bitmapCheckBox38.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox38.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox38.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox38.ImageUncheckedNormal")));
			this.bitmapCheckBox38.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox38.Name = "bitmapCheckBox38";
			this.bitmapCheckBox38.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox38.TabIndex = 0;
			this.bitmapCheckBox38.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox39
			// 
			this.bitmapCheckBox39.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox39.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox39.Image")));
			this.bitmapCheckBox39.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox39.ImageCheckedMouseEnter")));
			this.bitmapCheckBox39.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox39.ImageCheckedNormal")));
			this.bitmapCheckBox39.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox39.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox39.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox39.ImageUncheckedNormal")));
			this.bitmapCheckBox39.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox39.Name = "bitmapCheckBox39";
			this.bitmapCheckBox39.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox39.TabIndex = 0;
			this.bitmapCheckBox39.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox40
			// 
			this.bitmapCheckBox40.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox40.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox40.Image")));
			this.bitmapCheckBox40.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox40.ImageCheckedMouseEnter")));
			this.bitmapCheckBox40.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox40.ImageCheckedNormal")));
			this.bitmapCheckBox40.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox40.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox40.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox40.ImageUncheckedNormal")));
			this.bitmapCheckBox40.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox40.Name = "bitmapCheckBox40";
			this.bitmapCheckBox40.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox40.TabIndex = 0;
			this.bitmapCheckBox40.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox41
			// 
			this.bitmapCheckBox41.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox41.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox41.Image")));
			this.bitmapCheckBox41.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox41.ImageCheckedMouseEnter")));
			this.bitmapCheckBox41.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox41.ImageCheckedNormal")));
			this.bitmapCheckBox41.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox41.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox41.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox41.ImageUncheckedNormal")));
			this.bitmapCheckBox41.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox41.Name = "bitmapCheckBox41";
			this.bitmapCheckBox41.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox41.TabIndex = 0;
			this.bitmapCheckBox41.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox42
			// 
			this.bitmapCheckBox42.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox42.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox42.Image")));
			this.bitmapCheckBox42.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox42.ImageCheckedMouseEnter")));
			this.bitmapCheckBox42.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox42.ImageCheckedNormal")));
			this.bitmapCheckBox42.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox42.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox42.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox42.ImageUncheckedNormal")));
			this.bitmapCheckBox42.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox42.Name = "bitmapCheckBox42";
			this.bitmapCheckBox42.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox42.TabIndex = 0;
			this.bitmapCheckBox42.Text = "bitmapCheckBox1";
			// 
			// _item19
			// 
			this._item19.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_item19.BackgroundImage")));
			this._item19.Controls.Add(this.bitmapCheckBox2);
			this._item19.Controls.Add(this.bitmapCheckBox43);
			this._item19.Controls.Add(this.bitmapCheckBox44);
			this._item19.Controls.Add(this.bitmapCheckBox45);
			this._item19.Controls.Add(this.bitmapCheckBox46);
			this._item19.Controls.Add(this.bitmapCheckBox47);
			this._item19.Index = 0;
			this._item19.IsSelected = false;
			this._item19.LabelText = "";
			this._item19.Location = new System.Drawing.Point(461, 458);
			this._item19.Name = "_item19";
			this._item19.Size = new System.Drawing.Size(143, 142);
			this._item19.TabIndex = 39;
			this._item19.Visible = false;
			// 
			// bitmapCheckBox2
			// 
			this.bitmapCheckBox2.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox2.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox2.Image")));
			this.bitmapCheckBox2.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox2.ImageCheckedMouseEnter")));
			this.bitmapCheckBox2.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox2.ImageCheckedNormal")));
			this.bitmapCheckBox2.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox2.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox2.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox2.ImageUncheckedNormal")));
			this.bitmapCheckBox2.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox2.Name = "bitmapCheckBox2";
			this.bitmapCheckBox2.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox2.TabIndex = 0;
			this.bitmapCheckBox2.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox43
			// 
			this.bitmapCheckBox43.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox43.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox43.Image")));
			this.bitmapCheckBox43.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox43.ImageCheckedMouseEnter")));
			this.bitmapCheckBox43.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox43.ImageCheckedNormal")));
			this.bitmapCheckBox43.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox43.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox43.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox43.ImageUncheckedNormal")));
			this.bitmapCheckBox43.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox43.Name = "bitmapCheckBox43";
			this.bitmapCheckBox43.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox43.TabIndex = 0;
			this.bitmapCheckBox43.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox44
			// 
			this.bitmapCheckBox44.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox44.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox44.Image")));
			this.bitmapCheckBox44.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox44.ImageCheckedMouseEnter")));
			this.bitmapCheckBox44.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox44.ImageCheckedNormal")));
			this.bitmapCheckBox44.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox44.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox44.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox44.ImageUncheckedNormal")));
			this.bitmapCheckBox44.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox44.Name = "bitmapCheckBox44";
			this.bitmapCheckBox44.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox44.TabIndex = 0;
			this.bitmapCheckBox44.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox45
			// 
			this.bitmapCheckBox45.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox45.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox45.Image")));
			this.bitmapCheckBox45.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox45.ImageCheckedMouseEnter")));
			this.bitmapCheckBox45.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox45.ImageCheckedNormal")));
			this.bitmapCheckBox45.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox45.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox45.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox45.ImageUncheckedNormal")));
			this.bitmapCheckBox45.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox45.Name = "bitmapCheckBox45";
			this.bitmapCheckBox45.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox45.TabIndex = 0;
			this.bitmapCheckBox45.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox46
			// 
			this.bitmapCheckBox46.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox46.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox46.Image")));
			this.bitmapCheckBox46.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox46.ImageCheckedMouseEnter")));
			this.bitmapCheckBox46.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox46.ImageCheckedNormal")));
			this.bitmapCheckBox46.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox46.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox46.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox46.ImageUncheckedNormal")));
			this.bitmapCheckBox46.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox46.Name = "bitmapCheckBox46";
			this.bitmapCheckBox46.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox46.TabIndex = 0;
			this.bitmapCheckBox46.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox47
			// 
			this.bitmapCheckBox47.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox47.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox47.Image")));
			this.bitmapCheckBox47.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox47.ImageCheckedMouseEnter")));
			this.bitmapCheckBox47.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox47.ImageCheckedNormal")));
			this.bitmapCheckBox47.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox47.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox47.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox47.ImageUncheckedNormal")));
			this.bitmapCheckBox47.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox47.Name = "bitmapCheckBox47";
			this.bitmapCheckBox47.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox47.TabIndex = 0;
			this.bitmapCheckBox47.Text = "bitmapCheckBox1";
			// 
			// _item18
			// 
			this._item18.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_item18.BackgroundImage")));
			this._item18.Controls.Add(this.bitmapCheckBox3);
			this._item18.Controls.Add(this.bitmapCheckBox48);
			this._item18.Controls.Add(this.bitmapCheckBox49);
			this._item18.Controls.Add(this.bitmapCheckBox50);
			this._item18.Controls.Add(this.bitmapCheckBox51);
			this._item18.Index = 0;
			this._item18.IsSelected = false;
			this._item18.LabelText = "";
			this._item18.Location = new System.Drawing.Point(311, 458);
			this._item18.Name = "_item18";
			this._item18.Size = new System.Drawing.Size(143, 142);
			this._item18.TabIndex = 38;
			this._item18.Visible = false;
			// 
			// bitmapCheckBox3
			// 
			this.bitmapCheckBox3.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox3.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox3.Image")));
			this.bitmapCheckBox3.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox3.ImageCheckedMouseEnter")));
			this.bitmapCheckBox3.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox3.ImageCheckedNormal")));
			this.bitmapCheckBox3.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox3.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox3.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox3.ImageUncheckedNormal")));
			this.bitmapCheckBox3.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox3.Name = "bitmapCheckBox3";
			this.bitmapCheckBox3.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox3.TabIndex = 0;
			this.bitmapCheckBox3.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox48
			// 
			this.bitmapCheckBox48.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox48.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox48.Image")));
			this.bitmapCheckBox48.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox48.ImageCheckedMouseEnter")));
			this.bitmapCheckBox48.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox48.ImageCheckedNormal")));
			this.bitmapCheckBox48.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox48.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox48.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox48.ImageUncheckedNormal")));
			this.bitmapCheckBox48.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox48.Name = "bitmapCheckBox48";
			this.bitmapCheckBox48.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox48.TabIndex = 0;
			this.bitmapCheckBox48.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox49
			// 
			this.bitmapCheckBox49.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox49.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox49.Image")));
			this.bitmapCheckBox49.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox49.ImageCheckedMouseEnter")));
			this.bitmapCheckBox49.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox49.ImageCheckedNormal")));
			this.bitmapCheckBox49.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox49.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox49.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox49.ImageUncheckedNormal")));
			this.bitmapCheckBox49.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox49.Name = "bitmapCheckBox49";
			this.bitmapCheckBox49.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox49.TabIndex = 0;
			this.bitmapCheckBox49.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox50
			// 
			this.bitmapCheckBox50.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox50.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox50.Image")));
			this.bitmapCheckBox50.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox50.ImageCheckedMouseEnter")));
			this.bitmapCheckBox50.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox50.ImageCheckedNormal")));
			this.bitmapCheckBox50.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox50.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox50.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox50.ImageUncheckedNormal")));
			this.bitmapCheckBox50.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox50.Name = "bitmapCheckBox50";
			this.bitmapCheckBox50.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox50.TabIndex = 0;
			this.bitmapCheckBox50.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox51
			// 
			this.bitmapCheckBox51.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox51.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox51.Image")));
			this.bitmapCheckBox51.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox51.ImageCheckedMouseEnter")));
			this.bitmapCheckBox51.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox51.ImageCheckedNormal")));
			this.bitmapCheckBox51.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox51.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox51.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox51.ImageUncheckedNormal")));
			this.bitmapCheckBox51.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox51.Name = "bitmapCheckBox51";
			this.bitmapCheckBox51.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox51.TabIndex = 0;
			this.bitmapCheckBox51.Text = "bitmapCheckBox1";
			// 
			// _item17
			// 
			this._item17.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_item17.BackgroundImage")));
			this._item17.Controls.Add(this.bitmapCheckBox4);
			this._item17.Controls.Add(this.bitmapCheckBox52);
			this._item17.Controls.Add(this.bitmapCheckBox53);
			this._item17.Controls.Add(this.bitmapCheckBox54);
			this._item17.Controls.Add(this.bitmapCheckBox55);
			this._item17.Index = 0;
			this._item17.IsSelected = false;
			this._item17.LabelText = "";
			this._item17.Location = new System.Drawing.Point(159, 458);
			this._item17.Name = "_item17";
			this._item17.Size = new System.Drawing.Size(143, 142);
			this._item17.TabIndex = 37;
			this._item17.Visible = false;
			// 
			// bitmapCheckBox4
			// 
			this.bitmapCheckBox4.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox4.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox4.Image")));
			this.bitmapCheckBox4.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox4.ImageCheckedMouseEnter")));
			this.bitmapCheckBox4.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox4.ImageCheckedNormal")));
			this.bitmapCheckBox4.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox4.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox4.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox4.ImageUncheckedNormal")));
			this.bitmapCheckBox4.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox4.Name = "bitmapCheckBox4";
			this.bitmapCheckBox4.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox4.TabIndex = 0;
			this.bitmapCheckBox4.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox52
			// 
			this.bitmapCheckBox52.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox52.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox52.Image")));
			this.bitmapCheckBox52.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox52.ImageCheckedMouseEnter")));
			this.bitmapCheckBox52.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox52.ImageCheckedNormal")));
			this.bitmapCheckBox52.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox52.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox52.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox52.ImageUncheckedNormal")));
			this.bitmapCheckBox52.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox52.Name = "bitmapCheckBox52";
			this.bitmapCheckBox52.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox52.TabIndex = 0;
			this.bitmapCheckBox52.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox53
			// 
			this.bitmapCheckBox53.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox53.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox53.Image")));
			this.bitmapCheckBox53.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox53.ImageCheckedMouseEnter")));
			this.bitmapCheckBox53.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox53.ImageCheckedNormal")));
			this.bitmapCheckBox53.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox53.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox53.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox53.ImageUncheckedNormal")));
			this.bitmapCheckBox53.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox53.Name = "bitmapCheckBox53";
			this.bitmapCheckBox53.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox53.TabIndex = 0;
			this.bitmapCheckBox53.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox54
			// 
			this.bitmapCheckBox54.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox54.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox54.Image")));
			this.bitmapCheckBox54.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox54.ImageCheckedMouseEnter")));
			this.bitmapCheckBox54.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox54.ImageCheckedNormal")));
			this.bitmapCheckBox54.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox54.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox54.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox54.ImageUncheckedNormal")));
			this.bitmapCheckBox54.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox54.Name = "bitmapCheckBox54";
			this.bitmapCheckBox54.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox54.TabIndex = 0;
			this.bitmapCheckBox54.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox55
			// 
			this.bitmapCheckBox55.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox55.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox55.Image")));
			this.bitmapCheckBox55.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox55.ImageCheckedMouseEnter")));
			this.bitmapCheckBox55.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox55.ImageCheckedNormal")));
			this.bitmapCheckBox55.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox55.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox55.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox55.ImageUncheckedNormal")));
			this.bitmapCheckBox55.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox55.Name = "bitmapCheckBox55";
			this.bitmapCheckBox55.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox55.TabIndex = 0;
			this.bitmapCheckBox55.Text = "bitmapCheckBox1";
			// 
			// _item16
			// 
			this._item16.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_item16.BackgroundImage")));
			this._item16.Controls.Add(this.bitmapCheckBox5);
			this._item16.Controls.Add(this.bitmapCheckBox56);
			this._item16.Controls.Add(this.bitmapCheckBox57);
			this._item16.Controls.Add(this.bitmapCheckBox58);
			this._item16.Index = 0;
			this._item16.IsSelected = false;
			this._item16.LabelText = "";
			this._item16.Location = new System.Drawing.Point(7, 458);
			this._item16.Name = "_item16";
			this._item16.Size = new System.Drawing.Size(143, 142);
			this._item16.TabIndex = 36;
			this._item16.Visible = false;
			// 
			// bitmapCheckBox5
			// 
			this.bitmapCheckBox5.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox5.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox5.Image")));
			this.bitmapCheckBox5.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox5.ImageCheckedMouseEnter")));
			this.bitmapCheckBox5.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox5.ImageCheckedNormal")));
			this.bitmapCheckBox5.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox5.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox5.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox5.ImageUncheckedNormal")));
			this.bitmapCheckBox5.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox5.Name = "bitmapCheckBox5";
			this.bitmapCheckBox5.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox5.TabIndex = 0;
			this.bitmapCheckBox5.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox56
			// 
			this.bitmapCheckBox56.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox56.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox56.Image")));
			this.bitmapCheckBox56.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox56.ImageCheckedMouseEnter")));
			this.bitmapCheckBox56.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox56.ImageCheckedNormal")));
			this.bitmapCheckBox56.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox56.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox56.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox56.ImageUncheckedNormal")));
			this.bitmapCheckBox56.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox56.Name = "bitmapCheckBox56";
			this.bitmapCheckBox56.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox56.TabIndex = 0;
			this.bitmapCheckBox56.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox57
			// 
			this.bitmapCheckBox57.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox57.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox57.Image")));
			this.bitmapCheckBox57.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox57.ImageCheckedMouseEnter")));
			this.bitmapCheckBox57.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox57.ImageCheckedNormal")));
			this.bitmapCheckBox57.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox57.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox57.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox57.ImageUncheckedNormal")));
			this.bitmapCheckBox57.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox57.Name = "bitmapCheckBox57";
			this.bitmapCheckBox57.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox57.TabIndex = 0;
			this.bitmapCheckBox57.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox58
			// 
			this.bitmapCheckBox58.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox58.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox58.Image")));
			this.bitmapCheckBox58.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox58.ImageCheckedMouseEnter")));
			this.bitmapCheckBox58.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox58.ImageCheckedNormal")));
			this.bitmapCheckBox58.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox58.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox58.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox58.ImageUncheckedNormal")));
			this.bitmapCheckBox58.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox58.Name = "bitmapCheckBox58";
			this.bitmapCheckBox58.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox58.TabIndex = 0;
			this.bitmapCheckBox58.Text = "bitmapCheckBox1";
			// 
			// _item15
			// 
			this._item15.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_item15.BackgroundImage")));
			this._item15.Controls.Add(this.bitmapCheckBox6);
			this._item15.Controls.Add(this.bitmapCheckBox25);
			this._item15.Controls.Add(this.bitmapCheckBox26);
			this._item15.Controls.Add(this.bitmapCheckBox27);
			this._item15.Controls.Add(this.bitmapCheckBox28);
			this._item15.Controls.Add(this.bitmapCheckBox29);
			this._item15.Index = 0;
			this._item15.IsSelected = false;
			this._item15.LabelText = "";
			this._item15.Location = new System.Drawing.Point(612, 308);
			this._item15.Name = "_item15";
			this._item15.Size = new System.Drawing.Size(143, 142);
			this._item15.TabIndex = 35;
			this._item15.Visible = false;
			// 
			// bitmapCheckBox6
			// 
			this.bitmapCheckBox6.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox6.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox6.Image")));
			this.bitmapCheckBox6.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox6.ImageCheckedMouseEnter")));
			this.bitmapCheckBox6.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox6.ImageCheckedNormal")));
			this.bitmapCheckBox6.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox6.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox6.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox6.ImageUncheckedNormal")));
			this.bitmapCheckBox6.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox6.Name = "bitmapCheckBox6";
			this.bitmapCheckBox6.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox6.TabIndex = 0;
			this.bitmapCheckBox6.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox25
			// 
			this.bitmapCheckBox25.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox25.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox25.Image")));
			this.bitmapCheckBox25.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox25.ImageCheckedMouseEnter")));
			this.bitmapCheckBox25.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox25.ImageCheckedNormal")));
			this.bitmapCheckBox25.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox25.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox25.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox25.ImageUncheckedNormal")));
			this.bitmapCheckBox25.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox25.Name = "bitmapCheckBox25";
			this.bitmapCheckBox25.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox25.TabIndex = 0;
			this.bitmapCheckBox25.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox26
			// 
			this.bitmapCheckBox26.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox26.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox26.Image")));
			this.bitmapCheckBox26.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox26.ImageCheckedMouseEnter")));
			this.bitmapCheckBox26.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox26.ImageCheckedNormal")));
			this.bitmapCheckBox26.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox26.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox26.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox26.ImageUncheckedNormal")));
			this.bitmapCheckBox26.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox26.Name = "bitmapCheckBox26";
			this.bitmapCheckBox26.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox26.TabIndex = 0;
			this.bitmapCheckBox26.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox27
			// 
			this.bitmapCheckBox27.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox27.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox27.Image")));
			this.bitmapCheckBox27.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox27.ImageCheckedMouseEnter")));
			this.bitmapCheckBox27.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox27.ImageCheckedNormal")));
			this.bitmapCheckBox27.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox27.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox27.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox27.ImageUncheckedNormal")));
			this.bitmapCheckBox27.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox27.Name = "bitmapCheckBox27";
			this.bitmapCheckBox27.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox27.TabIndex = 0;
			this.bitmapCheckBox27.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox28
			// 
			this.bitmapCheckBox28.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox28.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox28.Image")));
			this.bitmapCheckBox28.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox28.ImageCheckedMouseEnter")));
			this.bitmapCheckBox28.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox28.ImageCheckedNormal")));
			this.bitmapCheckBox28.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox28.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox28.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox28.ImageUncheckedNormal")));
			this.bitmapCheckBox28.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox28.Name = "bitmapCheckBox28";
			this.bitmapCheckBox28.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox28.TabIndex = 0;
			this.bitmapCheckBox28.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox29
			// 
			this.bitmapCheckBox29.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox29.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox29.Image")));
			this.bitmapCheckBox29.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox29.ImageCheckedMouseEnter")));
			this.bitmapCheckBox29.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox29.ImageCheckedNormal")));
			this.bitmapCheckBox29.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox29.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox29.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox29.ImageUncheckedNormal")));
			this.bitmapCheckBox29.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox29.Name = "bitmapCheckBox29";
			this.bitmapCheckBox29.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox29.TabIndex = 0;
			this.bitmapCheckBox29.Text = "bitmapCheckBox1";
			// 
			// _item10
			// 
			this._item10.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_item10.BackgroundImage")));
			this._item10.Controls.Add(this.bitmapCheckBox7);
			this._item10.Controls.Add(this.bitmapCheckBox30);
			this._item10.Controls.Add(this.bitmapCheckBox31);
			this._item10.Controls.Add(this.bitmapCheckBox32);
			this._item10.Controls.Add(this.bitmapCheckBox33);
			this._item10.Index = 0;
			this._item10.IsSelected = false;
			this._item10.LabelText = "";
			this._item10.Location = new System.Drawing.Point(612, 158);
			this._item10.Name = "_item10";
			this._item10.Size = new System.Drawing.Size(143, 142);
			this._item10.TabIndex = 34;
			this._item10.Visible = false;
			// 
			// bitmapCheckBox7
			// 
			this.bitmapCheckBox7.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox7.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox7.Image")));
			this.bitmapCheckBox7.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox7.ImageCheckedMouseEnter")));
			this.bitmapCheckBox7.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox7.ImageCheckedNormal")));
			this.bitmapCheckBox7.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox7.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox7.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox7.ImageUncheckedNormal")));
			this.bitmapCheckBox7.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox7.Name = "bitmapCheckBox7";
			this.bitmapCheckBox7.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox7.TabIndex = 0;
			this.bitmapCheckBox7.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox30
			// 
			this.bitmapCheckBox30.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox30.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox30.Image")));
			this.bitmapCheckBox30.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox30.ImageCheckedMouseEnter")));
			this.bitmapCheckBox30.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox30.ImageCheckedNormal")));
			this.bitmapCheckBox30.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox30.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox30.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox30.ImageUncheckedNormal")));
			this.bitmapCheckBox30.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox30.Name = "bitmapCheckBox30";
			this.bitmapCheckBox30.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox30.TabIndex = 0;
			this.bitmapCheckBox30.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox31
			// 
			this.bitmapCheckBox31.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox31.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox31.Image")));
			this.bitmapCheckBox31.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox31.ImageCheckedMouseEnter")));
			this.bitmapCheckBox31.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox31.ImageCheckedNormal")));
			this.bitmapCheckBox31.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox31.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox31.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox31.ImageUncheckedNormal")));
			this.bitmapCheckBox31.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox31.Name = "bitmapCheckBox31";
			this.bitmapCheckBox31.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox31.TabIndex = 0;
			this.bitmapCheckBox31.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox32
			// 
			this.bitmapCheckBox32.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox32.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox32.Image")));
			this.bitmapCheckBox32.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox32.ImageCheckedMouseEnter")));
			this.bitmapCheckBox32.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox32.ImageCheckedNormal")));
			this.bitmapCheckBox32.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox32.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox32.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox32.ImageUncheckedNormal")));
			this.bitmapCheckBox32.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox32.Name = "bitmapCheckBox32";
			this.bitmapCheckBox32.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox32.TabIndex = 0;
			this.bitmapCheckBox32.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox33
			// 
			this.bitmapCheckBox33.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox33.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox33.Image")));
			this.bitmapCheckBox33.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox33.ImageCheckedMouseEnter")));
			this.bitmapCheckBox33.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox33.ImageCheckedNormal")));
			this.bitmapCheckBox33.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox33.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox33.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox33.ImageUncheckedNormal")));
			this.bitmapCheckBox33.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox33.Name = "bitmapCheckBox33";
			this.bitmapCheckBox33.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox33.TabIndex = 0;
			this.bitmapCheckBox33.Text = "bitmapCheckBox1";
			// 
			// _item5
			// 
			this._item5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_item5.BackgroundImage")));
			this._item5.Controls.Add(this.bitmapCheckBox8);
			this._item5.Controls.Add(this.bitmapCheckBox34);
			this._item5.Controls.Add(this.bitmapCheckBox35);
			this._item5.Controls.Add(this.bitmapCheckBox36);
			this._item5.Index = 0;
			this._item5.IsSelected = false;
			this._item5.LabelText = "";
			this._item5.Location = new System.Drawing.Point(612, 8);
			this._item5.Name = "_item5";
			this._item5.Size = new System.Drawing.Size(143, 142);
			this._item5.TabIndex = 33;
			this._item5.Visible = false;
			// 
			// bitmapCheckBox8
			// 
			this.bitmapCheckBox8.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox8.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox8.Image")));
			this.bitmapCheckBox8.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox8.ImageCheckedMouseEnter")));
			this.bitmapCheckBox8.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox8.ImageCheckedNormal")));
			this.bitmapCheckBox8.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox8.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox8.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox8.ImageUncheckedNormal")));
			this.bitmapCheckBox8.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox8.Name = "bitmapCheckBox8";
			this.bitmapCheckBox8.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox8.TabIndex = 0;
			this.bitmapCheckBox8.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox34
			// 
			this.bitmapCheckBox34.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox34.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox34.Image")));
			this.bitmapCheckBox34.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox34.ImageCheckedMouseEnter")));
			this.bitmapCheckBox34.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox34.ImageCheckedNormal")));
			this.bitmapCheckBox34.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox34.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox34.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox34.ImageUncheckedNormal")));
			this.bitmapCheckBox34.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox34.Name = "bitmapCheckBox34";
			this.bitmapCheckBox34.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox34.TabIndex = 0;
			this.bitmapCheckBox34.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox35
			// 
			this.bitmapCheckBox35.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox35.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox35.Image")));
			this.bitmapCheckBox35.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox35.ImageCheckedMouseEnter")));
			this.bitmapCheckBox35.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox35.ImageCheckedNormal")));
			this.bitmapCheckBox35.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox35.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox35.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox35.ImageUncheckedNormal")));
			this.bitmapCheckBox35.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox35.Name = "bitmapCheckBox35";
			this.bitmapCheckBox35.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox35.TabIndex = 0;
			this.bitmapCheckBox35.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox36
			// 
			this.bitmapCheckBox36.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox36.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox36.Image")));
			this.bitmapCheckBox36.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox36.ImageCheckedMouseEnter")));
			this.bitmapCheckBox36.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox36.ImageCheckedNormal")));
			this.bitmapCheckBox36.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox36.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox36.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox36.ImageUncheckedNormal")));
			this.bitmapCheckBox36.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox36.Name = "bitmapCheckBox36";
			this.bitmapCheckBox36.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox36.TabIndex = 0;
			this.bitmapCheckBox36.Text = "bitmapCheckBox1";
			// 
			// _item14
			// 
			this._item14.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_item14.BackgroundImage")));
			this._item14.Controls.Add(this.bitmapCheckBox9);
			this._item14.Controls.Add(this.bitmapCheckBox10);
			this._item14.Controls.Add(this.bitmapCheckBox11);
			this._item14.Controls.Add(this.bitmapCheckBox12);
			this._item14.Controls.Add(this.bitmapCheckBox13);
			this._item14.Index = 0;
			this._item14.IsSelected = false;
			this._item14.LabelText = "";
			this._item14.Location = new System.Drawing.Point(461, 308);
			this._item14.Name = "_item14";
			this._item14.Size = new System.Drawing.Size(143, 142);
			this._item14.TabIndex = 32;
			this._item14.Visible = false;
			// 
			// bitmapCheckBox9
			// 
			this.bitmapCheckBox9.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox9.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox9.Image")));
			this.bitmapCheckBox9.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox9.ImageCheckedMouseEnter")));
			this.bitmapCheckBox9.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox9.ImageCheckedNormal")));
			this.bitmapCheckBox9.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox9.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox9.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox9.ImageUncheckedNormal")));
			this.bitmapCheckBox9.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox9.Name = "bitmapCheckBox9";
			this.bitmapCheckBox9.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox9.TabIndex = 0;
			this.bitmapCheckBox9.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox10
			// 
			this.bitmapCheckBox10.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox10.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox10.Image")));
			this.bitmapCheckBox10.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox10.ImageCheckedMouseEnter")));
			this.bitmapCheckBox10.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox10.ImageCheckedNormal")));
			this.bitmapCheckBox10.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox10.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox10.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox10.ImageUncheckedNormal")));
			this.bitmapCheckBox10.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox10.Name = "bitmapCheckBox10";
			this.bitmapCheckBox10.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox10.TabIndex = 0;
			this.bitmapCheckBox10.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox11
			// 
			this.bitmapCheckBox11.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox11.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox11.Image")));
			this.bitmapCheckBox11.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox11.ImageCheckedMouseEnter")));
			this.bitmapCheckBox11.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox11.ImageCheckedNormal")));
			this.bitmapCheckBox11.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox11.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox11.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox11.ImageUncheckedNormal")));
			this.bitmapCheckBox11.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox11.Name = "bitmapCheckBox11";
			this.bitmapCheckBox11.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox11.TabIndex = 0;
			this.bitmapCheckBox11.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox12
			// 
			this.bitmapCheckBox12.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox12.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox12.Image")));
			this.bitmapCheckBox12.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox12.ImageCheckedMouseEnter")));
			this.bitmapCheckBox12.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox12.ImageCheckedNormal")));
			this.bitmapCheckBox12.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox12.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox12.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox12.ImageUncheckedNormal")));
			this.bitmapCheckBox12.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox12.Name = "bitmapCheckBox12";
			this.bitmapCheckBox12.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox12.TabIndex = 0;
			this.bitmapCheckBox12.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox13
			// 
			this.bitmapCheckBox13.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox13.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox13.Image")));
			this.bitmapCheckBox13.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox13.ImageCheckedMouseEnter")));
			this.bitmapCheckBox13.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox13.ImageCheckedNormal")));
			this.bitmapCheckBox13.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox13.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox13.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox13.ImageUncheckedNormal")));
			this.bitmapCheckBox13.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox13.Name = "bitmapCheckBox13";
			this.bitmapCheckBox13.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox13.TabIndex = 0;
			this.bitmapCheckBox13.Text = "bitmapCheckBox1";
			// 
			// _item9
			// 
			this._item9.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_item9.BackgroundImage")));
			this._item9.Controls.Add(this.bitmapCheckBox14);
			this._item9.Controls.Add(this.bitmapCheckBox15);
			this._item9.Controls.Add(this.bitmapCheckBox16);
			this._item9.Controls.Add(this.bitmapCheckBox17);
			this._item9.Index = 0;
			this._item9.IsSelected = false;
			this._item9.LabelText = "";
			this._item9.Location = new System.Drawing.Point(461, 158);
			this._item9.Name = "_item9";
			this._item9.Size = new System.Drawing.Size(143, 142);
			this._item9.TabIndex = 31;
			this._item9.Visible = false;
			// 
			// bitmapCheckBox14
			// 
			this.bitmapCheckBox14.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox14.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox14.Image")));
			this.bitmapCheckBox14.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox14.ImageCheckedMouseEnter")));
			this.bitmapCheckBox14.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox14.ImageCheckedNormal")));
			this.bitmapCheckBox14.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox14.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox14.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox14.ImageUncheckedNormal")));
			this.bitmapCheckBox14.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox14.Name = "bitmapCheckBox14";
			this.bitmapCheckBox14.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox14.TabIndex = 0;
			this.bitmapCheckBox14.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox15
			// 
			this.bitmapCheckBox15.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox15.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox15.Image")));
			this.bitmapCheckBox15.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox15.ImageCheckedMouseEnter")));
			this.bitmapCheckBox15.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox15.ImageCheckedNormal")));
			this.bitmapCheckBox15.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox15.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox15.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox15.ImageUncheckedNormal")));
			this.bitmapCheckBox15.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox15.Name = "bitmapCheckBox15";
			this.bitmapCheckBox15.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox15.TabIndex = 0;
			this.bitmapCheckBox15.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox16
			// 
			this.bitmapCheckBox16.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox16.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox16.Image")));
			this.bitmapCheckBox16.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox16.ImageCheckedMouseEnter")));
			this.bitmapCheckBox16.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox16.ImageCheckedNormal")));
			this.bitmapCheckBox16.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox16.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox16.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox16.ImageUncheckedNormal")));
			this.bitmapCheckBox16.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox16.Name = "bitmapCheckBox16";
			this.bitmapCheckBox16.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox16.TabIndex = 0;
			this.bitmapCheckBox16.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox17
			// 
			this.bitmapCheckBox17.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox17.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox17.Image")));
			this.bitmapCheckBox17.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox17.ImageCheckedMouseEnter")));
			this.bitmapCheckBox17.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox17.ImageCheckedNormal")));
			this.bitmapCheckBox17.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox17.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox17.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox17.ImageUncheckedNormal")));
			this.bitmapCheckBox17.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox17.Name = "bitmapCheckBox17";
			this.bitmapCheckBox17.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox17.TabIndex = 0;
			this.bitmapCheckBox17.Text = "bitmapCheckBox1";
			// 
			// _item4
			// 
			this._item4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_item4.BackgroundImage")));
			this._item4.Controls.Add(this.bitmapCheckBox18);
			this._item4.Controls.Add(this.bitmapCheckBox19);
			this._item4.Controls.Add(this.bitmapCheckBox20);
			this._item4.Index = 0;
			this._item4.IsSelected = false;
			this._item4.LabelText = "";
			this._item4.Location = new System.Drawing.Point(461, 8);
			this._item4.Name = "_item4";
			this._item4.Size = new System.Drawing.Size(143, 142);
			this._item4.TabIndex = 30;
			this._item4.Visible = false;
			// 
			// bitmapCheckBox18
			// 
			this.bitmapCheckBox18.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox18.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox18.Image")));
			this.bitmapCheckBox18.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox18.ImageCheckedMouseEnter")));
			this.bitmapCheckBox18.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox18.ImageCheckedNormal")));
			this.bitmapCheckBox18.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox18.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox18.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox18.ImageUncheckedNormal")));
			this.bitmapCheckBox18.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox18.Name = "bitmapCheckBox18";
			this.bitmapCheckBox18.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox18.TabIndex = 0;
			this.bitmapCheckBox18.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox19
			// 
			this.bitmapCheckBox19.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox19.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox19.Image")));
			this.bitmapCheckBox19.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox19.ImageCheckedMouseEnter")));
			this.bitmapCheckBox19.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox19.ImageCheckedNormal")));
			this.bitmapCheckBox19.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox19.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox19.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox19.ImageUncheckedNormal")));
			this.bitmapCheckBox19.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox19.Name = "bitmapCheckBox19";
			this.bitmapCheckBox19.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox19.TabIndex = 0;
			this.bitmapCheckBox19.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox20
			// 
			this.bitmapCheckBox20.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox20.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox20.Image")));
			this.bitmapCheckBox20.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox20.ImageCheckedMouseEnter")));
			this.bitmapCheckBox20.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox20.ImageCheckedNormal")));
			this.bitmapCheckBox20.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox20.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox20.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox20.ImageUncheckedNormal")));
			this.bitmapCheckBox20.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox20.Name = "bitmapCheckBox20";
			this.bitmapCheckBox20.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox20.TabIndex = 0;
			this.bitmapCheckBox20.Text = "bitmapCheckBox1";
			// 
			// _item13
			// 
			this._item13.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_item13.BackgroundImage")));
			this._item13.Controls.Add(this.bitmapCheckBox21);
			this._item13.Controls.Add(this.bitmapCheckBox22);
			this._item13.Controls.Add(this.bitmapCheckBox23);
			this._item13.Controls.Add(this.bitmapCheckBox24);
			this._item13.Index = 0;
			this._item13.IsSelected = false;
			this._item13.LabelText = "";
			this._item13.Location = new System.Drawing.Point(310, 308);
			this._item13.Name = "_item13";
			this._item13.Size = new System.Drawing.Size(143, 142);
			this._item13.TabIndex = 29;
			this._item13.Visible = false;
			// 
			// bitmapCheckBox21
			// 
			this.bitmapCheckBox21.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox21.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox21.Image")));
			this.bitmapCheckBox21.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox21.ImageCheckedMouseEnter")));
			this.bitmapCheckBox21.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox21.ImageCheckedNormal")));
			this.bitmapCheckBox21.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox21.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox21.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox21.ImageUncheckedNormal")));
			this.bitmapCheckBox21.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox21.Name = "bitmapCheckBox21";
			this.bitmapCheckBox21.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox21.TabIndex = 0;
			this.bitmapCheckBox21.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox22
			// 
			this.bitmapCheckBox22.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox22.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox22.Image")));
			this.bitmapCheckBox22.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox22.ImageCheckedMouseEnter")));
			this.bitmapCheckBox22.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox22.ImageCheckedNormal")));
			this.bitmapCheckBox22.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox22.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox22.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox22.ImageUncheckedNormal")));
			this.bitmapCheckBox22.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox22.Name = "bitmapCheckBox22";
			this.bitmapCheckBox22.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox22.TabIndex = 0;
			this.bitmapCheckBox22.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox23
			// 
			this.bitmapCheckBox23.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox23.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox23.Image")));
			this.bitmapCheckBox23.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox23.ImageCheckedMouseEnter")));
			this.bitmapCheckBox23.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox23.ImageCheckedNormal")));
			this.bitmapCheckBox23.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox23.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox23.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox23.ImageUncheckedNormal")));
			this.bitmapCheckBox23.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox23.Name = "bitmapCheckBox23";
			this.bitmapCheckBox23.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox23.TabIndex = 0;
			this.bitmapCheckBox23.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox24
			// 
			this.bitmapCheckBox24.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox24.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox24.Image")));
			this.bitmapCheckBox24.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox24.ImageCheckedMouseEnter")));
			this.bitmapCheckBox24.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox24.ImageCheckedNormal")));
			this.bitmapCheckBox24.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox24.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox24.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox24.ImageUncheckedNormal")));
			this.bitmapCheckBox24.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox24.Name = "bitmapCheckBox24";
			this.bitmapCheckBox24.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox24.TabIndex = 0;
			this.bitmapCheckBox24.Text = "bitmapCheckBox1";
			// 
			// _item8
			// 
			this._item8.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_item8.BackgroundImage")));
			this._item8.Controls.Add(this.bitmapCheckBox59);
			this._item8.Controls.Add(this.bitmapCheckBox60);
			this._item8.Controls.Add(this.bitmapCheckBox61);
			this._item8.Index = 0;
			this._item8.IsSelected = false;
			this._item8.LabelText = "";
			this._item8.Location = new System.Drawing.Point(310, 158);
			this._item8.Name = "_item8";
			this._item8.Size = new System.Drawing.Size(143, 142);
			this._item8.TabIndex = 28;
			this._item8.Visible = false;
			// 
			// bitmapCheckBox59
			// 
			this.bitmapCheckBox59.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox59.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox59.Image")));
			this.bitmapCheckBox59.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox59.ImageCheckedMouseEnter")));
			this.bitmapCheckBox59.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox59.ImageCheckedNormal")));
			this.bitmapCheckBox59.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox59.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox59.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox59.ImageUncheckedNormal")));
			this.bitmapCheckBox59.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox59.Name = "bitmapCheckBox59";
			this.bitmapCheckBox59.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox59.TabIndex = 0;
			this.bitmapCheckBox59.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox60
			// 
			this.bitmapCheckBox60.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox60.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox60.Image")));
			this.bitmapCheckBox60.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox60.ImageCheckedMouseEnter")));
			this.bitmapCheckBox60.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox60.ImageCheckedNormal")));
			this.bitmapCheckBox60.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox60.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox60.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox60.ImageUncheckedNormal")));
			this.bitmapCheckBox60.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox60.Name = "bitmapCheckBox60";
			this.bitmapCheckBox60.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox60.TabIndex = 0;
			this.bitmapCheckBox60.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox61
			// 
			this.bitmapCheckBox61.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox61.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox61.Image")));
			this.bitmapCheckBox61.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox61.ImageCheckedMouseEnter")));
			this.bitmapCheckBox61.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox61.ImageCheckedNormal")));
			this.bitmapCheckBox61.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox61.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox61.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox61.ImageUncheckedNormal")));
			this.bitmapCheckBox61.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox61.Name = "bitmapCheckBox61";
			this.bitmapCheckBox61.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox61.TabIndex = 0;
			this.bitmapCheckBox61.Text = "bitmapCheckBox1";
			// 
			// _item3
			// 
			this._item3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_item3.BackgroundImage")));
			this._item3.Controls.Add(this.bitmapCheckBox62);
			this._item3.Controls.Add(this.bitmapCheckBox63);
			this._item3.Index = 0;
			this._item3.IsSelected = false;
			this._item3.LabelText = "";
			this._item3.Location = new System.Drawing.Point(310, 8);
			this._item3.Name = "_item3";
			this._item3.Size = new System.Drawing.Size(143, 142);
			this._item3.TabIndex = 27;
			this._item3.Visible = false;
			// 
			// bitmapCheckBox62
			// 
			this.bitmapCheckBox62.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox62.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox62.Image")));
			this.bitmapCheckBox62.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox62.ImageCheckedMouseEnter")));
			this.bitmapCheckBox62.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox62.ImageCheckedNormal")));
			this.bitmapCheckBox62.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox62.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox62.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox62.ImageUncheckedNormal")));
			this.bitmapCheckBox62.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox62.Name = "bitmapCheckBox62";
			this.bitmapCheckBox62.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox62.TabIndex = 0;
			this.bitmapCheckBox62.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox63
			// 
			this.bitmapCheckBox63.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox63.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox63.Image")));
			this.bitmapCheckBox63.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox63.ImageCheckedMouseEnter")));
			this.bitmapCheckBox63.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox63.ImageCheckedNormal")));
			this.bitmapCheckBox63.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox63.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox63.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox63.ImageUncheckedNormal")));
			this.bitmapCheckBox63.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox63.Name = "bitmapCheckBox63";
			this.bitmapCheckBox63.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox63.TabIndex = 0;
			this.bitmapCheckBox63.Text = "bitmapCheckBox1";
			// 
			// _item12
			// 
			this._item12.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_item12.BackgroundImage")));
			this._item12.Controls.Add(this.bitmapCheckBox64);
			this._item12.Controls.Add(this.bitmapCheckBox65);
			this._item12.Controls.Add(this.bitmapCheckBox66);
			this._item12.Controls.Add(this.bitmapCheckBox67);
			this._item12.Index = 0;
			this._item12.IsSelected = false;
			this._item12.LabelText = "";
			this._item12.Location = new System.Drawing.Point(159, 308);
			this._item12.Name = "_item12";
			this._item12.Size = new System.Drawing.Size(143, 142);
			this._item12.TabIndex = 26;
			this._item12.Visible = false;
			// 
			// bitmapCheckBox64
			// 
			this.bitmapCheckBox64.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox64.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox64.Image")));
			this.bitmapCheckBox64.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox64.ImageCheckedMouseEnter")));
			this.bitmapCheckBox64.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox64.ImageCheckedNormal")));
			this.bitmapCheckBox64.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox64.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox64.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox64.ImageUncheckedNormal")));
			this.bitmapCheckBox64.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox64.Name = "bitmapCheckBox64";
			this.bitmapCheckBox64.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox64.TabIndex = 0;
			this.bitmapCheckBox64.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox65
			// 
			this.bitmapCheckBox65.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox65.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox65.Image")));
			this.bitmapCheckBox65.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox65.ImageCheckedMouseEnter")));
			this.bitmapCheckBox65.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox65.ImageCheckedNormal")));
			this.bitmapCheckBox65.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox65.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox65.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox65.ImageUncheckedNormal")));
			this.bitmapCheckBox65.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox65.Name = "bitmapCheckBox65";
			this.bitmapCheckBox65.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox65.TabIndex = 0;
			this.bitmapCheckBox65.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox66
			// 
			this.bitmapCheckBox66.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox66.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox66.Image")));
			this.bitmapCheckBox66.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox66.ImageCheckedMouseEnter")));
			this.bitmapCheckBox66.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox66.ImageCheckedNormal")));
			this.bitmapCheckBox66.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox66.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox66.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox66.ImageUncheckedNormal")));
			this.bitmapCheckBox66.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox66.Name = "bitmapCheckBox66";
			this.bitmapCheckBox66.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox66.TabIndex = 0;
			this.bitmapCheckBox66.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox67
			// 
			this.bitmapCheckBox67.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox67.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox67.Image")));
			this.bitmapCheckBox67.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox67.ImageCheckedMouseEnter")));
			this.bitmapCheckBox67.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox67.ImageCheckedNormal")));
			this.bitmapCheckBox67.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox67.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox67.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox67.ImageUncheckedNormal")));
			this.bitmapCheckBox67.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox67.Name = "bitmapCheckBox67";
			this.bitmapCheckBox67.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox67.TabIndex = 0;
			this.bitmapCheckBox67.Text = "bitmapCheckBox1";
			// 
			// _item7
			// 
			this._item7.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_item7.BackgroundImage")));
			this._item7.Controls.Add(this.bitmapCheckBox68);
			this._item7.Controls.Add(this.bitmapCheckBox69);
			this._item7.Controls.Add(this.bitmapCheckBox70);
			this._item7.Index = 0;
			this._item7.IsSelected = false;
			this._item7.LabelText = "";
			this._item7.Location = new System.Drawing.Point(159, 158);
			this._item7.Name = "_item7";
			this._item7.Size = new System.Drawing.Size(143, 142);
			this._item7.TabIndex = 25;
			this._item7.Visible = false;
			// 
			// bitmapCheckBox68
			// 
			this.bitmapCheckBox68.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox68.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox68.Image")));
			this.bitmapCheckBox68.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox68.ImageCheckedMouseEnter")));
			this.bitmapCheckBox68.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox68.ImageCheckedNormal")));
			this.bitmapCheckBox68.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox68.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox68.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox68.ImageUncheckedNormal")));
			this.bitmapCheckBox68.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox68.Name = "bitmapCheckBox68";
			this.bitmapCheckBox68.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox68.TabIndex = 0;
			this.bitmapCheckBox68.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox69
			// 
			this.bitmapCheckBox69.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox69.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox69.Image")));
			this.bitmapCheckBox69.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox69.ImageCheckedMouseEnter")));
			this.bitmapCheckBox69.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox69.ImageCheckedNormal")));
			this.bitmapCheckBox69.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox69.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox69.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox69.ImageUncheckedNormal")));
			this.bitmapCheckBox69.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox69.Name = "bitmapCheckBox69";
			this.bitmapCheckBox69.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox69.TabIndex = 0;
			this.bitmapCheckBox69.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox70
			// 
			this.bitmapCheckBox70.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox70.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox70.Image")));
			this.bitmapCheckBox70.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox70.ImageCheckedMouseEnter")));
			this.bitmapCheckBox70.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox70.ImageCheckedNormal")));
			this.bitmapCheckBox70.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox70.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox70.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox70.ImageUncheckedNormal")));
			this.bitmapCheckBox70.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox70.Name = "bitmapCheckBox70";
			this.bitmapCheckBox70.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox70.TabIndex = 0;
			this.bitmapCheckBox70.Text = "bitmapCheckBox1";
			// 
			// _item2
			// 
			this._item2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_item2.BackgroundImage")));
			this._item2.Controls.Add(this.bitmapCheckBox71);
			this._item2.Controls.Add(this.bitmapCheckBox72);
			this._item2.Index = 0;
			this._item2.IsSelected = false;
			this._item2.LabelText = "";
			this._item2.Location = new System.Drawing.Point(159, 8);
			this._item2.Name = "_item2";
			this._item2.Size = new System.Drawing.Size(143, 142);
			this._item2.TabIndex = 24;
			this._item2.Visible = false;
			// 
			// bitmapCheckBox71
			// 
			this.bitmapCheckBox71.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox71.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox71.Image")));
			this.bitmapCheckBox71.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox71.ImageCheckedMouseEnter")));
			this.bitmapCheckBox71.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox71.ImageCheckedNormal")));
			this.bitmapCheckBox71.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox71.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox71.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox71.ImageUncheckedNormal")));
			this.bitmapCheckBox71.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox71.Name = "bitmapCheckBox71";
			this.bitmapCheckBox71.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox71.TabIndex = 0;
			this.bitmapCheckBox71.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox72
			// 
			this.bitmapCheckBox72.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox72.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox72.Image")));
			this.bitmapCheckBox72.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox72.ImageCheckedMouseEnter")));
			this.bitmapCheckBox72.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox72.ImageCheckedNormal")));
			this.bitmapCheckBox72.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox72.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox72.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox72.ImageUncheckedNormal")));
			this.bitmapCheckBox72.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox72.Name = "bitmapCheckBox72";
			this.bitmapCheckBox72.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox72.TabIndex = 0;
			this.bitmapCheckBox72.Text = "bitmapCheckBox1";
			// 
			// _item11
			// 
			this._item11.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_item11.BackgroundImage")));
			this._item11.Controls.Add(this.bitmapCheckBox73);
			this._item11.Controls.Add(this.bitmapCheckBox74);
			this._item11.Controls.Add(this.bitmapCheckBox75);
			this._item11.Index = 0;
			this._item11.IsSelected = false;
			this._item11.LabelText = "";
			this._item11.Location = new System.Drawing.Point(8, 308);
			this._item11.Name = "_item11";
			this._item11.Size = new System.Drawing.Size(143, 142);
			this._item11.TabIndex = 23;
			this._item11.Visible = false;
			// 
			// bitmapCheckBox73
			// 
			this.bitmapCheckBox73.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox73.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox73.Image")));
			this.bitmapCheckBox73.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox73.ImageCheckedMouseEnter")));
			this.bitmapCheckBox73.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox73.ImageCheckedNormal")));
			this.bitmapCheckBox73.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox73.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox73.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox73.ImageUncheckedNormal")));
			this.bitmapCheckBox73.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox73.Name = "bitmapCheckBox73";
			this.bitmapCheckBox73.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox73.TabIndex = 0;
			this.bitmapCheckBox73.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox74
			// 
			this.bitmapCheckBox74.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox74.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox74.Image")));
			this.bitmapCheckBox74.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox74.ImageCheckedMouseEnter")));
			this.bitmapCheckBox74.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox74.ImageCheckedNormal")));
			this.bitmapCheckBox74.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox74.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox74.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox74.ImageUncheckedNormal")));
			this.bitmapCheckBox74.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox74.Name = "bitmapCheckBox74";
			this.bitmapCheckBox74.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox74.TabIndex = 0;
			this.bitmapCheckBox74.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox75
			// 
			this.bitmapCheckBox75.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox75.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox75.Image")));
			this.bitmapCheckBox75.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox75.ImageCheckedMouseEnter")));
			this.bitmapCheckBox75.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox75.ImageCheckedNormal")));
			this.bitmapCheckBox75.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox75.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox75.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox75.ImageUncheckedNormal")));
			this.bitmapCheckBox75.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox75.Name = "bitmapCheckBox75";
			this.bitmapCheckBox75.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox75.TabIndex = 0;
			this.bitmapCheckBox75.Text = "bitmapCheckBox1";
			// 
			// _item6
			// 
			this._item6.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_item6.BackgroundImage")));
			this._item6.Controls.Add(this.bitmapCheckBox76);
			this._item6.Controls.Add(this.bitmapCheckBox77);
			this._item6.Index = 0;
			this._item6.IsSelected = false;
			this._item6.LabelText = "";
			this._item6.Location = new System.Drawing.Point(8, 158);
			this._item6.Name = "_item6";
			this._item6.Size = new System.Drawing.Size(143, 142);
			this._item6.TabIndex = 22;
			this._item6.Visible = false;
			// 
			// bitmapCheckBox76
			// 
			this.bitmapCheckBox76.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox76.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox76.Image")));
			this.bitmapCheckBox76.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox76.ImageCheckedMouseEnter")));
			this.bitmapCheckBox76.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox76.ImageCheckedNormal")));
			this.bitmapCheckBox76.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox76.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox76.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox76.ImageUncheckedNormal")));
			this.bitmapCheckBox76.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox76.Name = "bitmapCheckBox76";
			this.bitmapCheckBox76.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox76.TabIndex = 0;
			this.bitmapCheckBox76.Text = "bitmapCheckBox1";
			// 
			// bitmapCheckBox77
			// 
			this.bitmapCheckBox77.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox77.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox77.Image")));
			this.bitmapCheckBox77.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox77.ImageCheckedMouseEnter")));
			this.bitmapCheckBox77.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox77.ImageCheckedNormal")));
			this.bitmapCheckBox77.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox77.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox77.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox77.ImageUncheckedNormal")));
			this.bitmapCheckBox77.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox77.Name = "bitmapCheckBox77";
			this.bitmapCheckBox77.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox77.TabIndex = 0;
			this.bitmapCheckBox77.Text = "bitmapCheckBox1";
			// 
			// _item1
			// 
			this._item1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_item1.BackgroundImage")));
			this._item1.Controls.Add(this.bitmapCheckBox78);
			this._item1.Index = 0;
			this._item1.IsSelected = false;
			this._item1.LabelText = "";
			this._item1.Location = new System.Drawing.Point(8, 8);
			this._item1.Name = "_item1";
			this._item1.Size = new System.Drawing.Size(143, 142);
			this._item1.TabIndex = 21;
			this._item1.Visible = false;
			// 
			// bitmapCheckBox78
			// 
			this.bitmapCheckBox78.BackColor = System.Drawing.Color.Transparent;
			this.bitmapCheckBox78.Image = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox78.Image")));
			this.bitmapCheckBox78.ImageCheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox78.ImageCheckedMouseEnter")));
			this.bitmapCheckBox78.ImageCheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox78.ImageCheckedNormal")));
			this.bitmapCheckBox78.ImageUncheckedMouseEnter = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox78.ImageUncheckedMouseEnter")));
			this.bitmapCheckBox78.ImageUncheckedNormal = ((System.Drawing.Image)(resources.GetObject("bitmapCheckBox78.ImageUncheckedNormal")));
			this.bitmapCheckBox78.Location = new System.Drawing.Point(10, 114);
			this.bitmapCheckBox78.Name = "bitmapCheckBox78";
			this.bitmapCheckBox78.Size = new System.Drawing.Size(18, 18);
			this.bitmapCheckBox78.TabIndex = 0;
			this.bitmapCheckBox78.Text = "bitmapCheckBox1";
			// 
			// PreView
			// 
			this.BackColor = System.Drawing.Color.Black;
			this.Controls.Add(this._movedPanel);
			this.Controls.Add(this.fennoRex1);
			this.Name = "PreView";
			this.Size = new System.Drawing.Size(782, 492);
			this._movedPanel.ResumeLayout(false);
			this._item25.ResumeLayout(false);
			this._item24.ResumeLayout(false);
			this._item23.ResumeLayout(false);
			this._item22.ResumeLayout(false);
			this._item21.ResumeLayout(false);
			this._item20.ResumeLayout(false);
			this._item19.ResumeLayout(false);
			this._item18.ResumeLayout(false);
			this._item17.ResumeLayout(false);
			this._item16.ResumeLayout(false);
			this._item15.ResumeLayout(false);
			this._item10.ResumeLayout(false);
			this._item5.ResumeLayout(false);
			this._item14.ResumeLayout(false);
			this._item9.ResumeLayout(false);
			this._item4.ResumeLayout(false);
			this._item13.ResumeLayout(false);
			this._item8.ResumeLayout(false);
			this._item3.ResumeLayout(false);
			this._item12.ResumeLayout(false);
			this._item7.ResumeLayout(false);
			this._item2.ResumeLayout(false);
			this._item11.ResumeLayout(false);
			this._item6.ResumeLayout(false);
			this._item1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
