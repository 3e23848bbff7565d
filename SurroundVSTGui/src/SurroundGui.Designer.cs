namespace SurroundVSTGui
{
	partial class SurroundGui
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lfeSlider = new AVFader.AVFader();
			this.lfeLevelLabel = new System.Windows.Forms.Label();
			this.configurationName = new System.Windows.Forms.LinkLabel();
			this.lfeMuteSolo = new System.Windows.Forms.PictureBox();
			this.lockStereo = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.surroundControl1 = new SurroundVSTGui.SurroundControl();
			((System.ComponentModel.ISupportInitialize)(this.lfeMuteSolo)).BeginInit();
			this.SuspendLayout();
			// 
			// lfeSlider
			// 
			this.lfeSlider.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lfeSlider.BackColor = System.Drawing.Color.White;
			this.lfeSlider.Location = new System.Drawing.Point(377, 18);
			this.lfeSlider.Maximum = 3000;
			this.lfeSlider.Name = "lfeSlider";
			this.lfeSlider.Size = new System.Drawing.Size(27, 285);
			this.lfeSlider.SmallChange = 10;
			this.lfeSlider.TabIndex = 1;
			this.lfeSlider.TickColor = System.Drawing.Color.Gainsboro;
			this.lfeSlider.TickFrequency = 50;
			this.toolTip1.SetToolTip(this.lfeSlider, global::SurroundVSTGui.ResourceStrings.lfeSliderTooltip);
			this.lfeSlider.Value = 500;
			this.lfeSlider.Visible = false;
			this.lfeSlider.ValueChanged += new System.EventHandler(this.lfeSlider_ValueChanged);
			// 
			// lfeLevelLabel
			// 
			this.lfeLevelLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.lfeLevelLabel.AutoSize = true;
			this.lfeLevelLabel.Location = new System.Drawing.Point(339, 340);
			this.lfeLevelLabel.Name = "lfeLevelLabel";
			this.lfeLevelLabel.Size = new System.Drawing.Size(72, 13);
			this.lfeLevelLabel.TabIndex = 2;
			this.lfeLevelLabel.Text = "LFE: -20,9 dB";
			this.lfeLevelLabel.Visible = false;
			// 
			// configurationName
			// 
			this.configurationName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.configurationName.AutoSize = true;
			this.configurationName.BackColor = System.Drawing.Color.Transparent;
			this.configurationName.Enabled = false;
			this.configurationName.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.configurationName.LinkColor = System.Drawing.Color.SlateGray;
			this.configurationName.Location = new System.Drawing.Point(336, 2);
			this.configurationName.Name = "configurationName";
			this.configurationName.Size = new System.Drawing.Size(74, 13);
			this.configurationName.TabIndex = 3;
			this.configurationName.TabStop = true;
			this.configurationName.Text = "..Surround 5.1";
			this.toolTip1.SetToolTip(this.configurationName, global::SurroundVSTGui.ResourceStrings.configurationNameTooltip);
			this.configurationName.Visible = false;
			this.configurationName.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.configurationName_LinkClicked);
			this.configurationName.MouseUp += new System.Windows.Forms.MouseEventHandler(this.configurationName_MouseUp);
			// 
			// lfeMuteSolo
			// 
			this.lfeMuteSolo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.lfeMuteSolo.Location = new System.Drawing.Point(371, 304);
			this.lfeMuteSolo.Name = "lfeMuteSolo";
			this.lfeMuteSolo.Size = new System.Drawing.Size(36, 32);
			this.lfeMuteSolo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.lfeMuteSolo.TabIndex = 4;
			this.lfeMuteSolo.TabStop = false;
			this.toolTip1.SetToolTip(this.lfeMuteSolo, global::SurroundVSTGui.ResourceStrings.lfeMuteSoloTooltip);
			this.lfeMuteSolo.Visible = false;
			this.lfeMuteSolo.Click += new System.EventHandler(this.lfeMuteSolo_Click);
			this.lfeMuteSolo.Paint += new System.Windows.Forms.PaintEventHandler(this.lfeMuteSolo_Paint);
			// 
			// lockStereo
			// 
			this.lockStereo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lockStereo.FlatAppearance.BorderSize = 0;
			this.lockStereo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
			this.lockStereo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lockStereo.Image = ((System.Drawing.Image)(global::SurroundVSTGui.ResourceStrings.lockStereo));
			this.lockStereo.Location = new System.Drawing.Point(0, 326);
			this.lockStereo.Name = "lockStereo";
			this.lockStereo.Size = new System.Drawing.Size(28, 30);
			this.lockStereo.TabIndex = 6;
			this.toolTip1.SetToolTip(this.lockStereo, global::SurroundVSTGui.ResourceStrings.lockStereoTooltip);
			this.lockStereo.Click += new System.EventHandler(this.lockStereo_Click);
			// 
			// surroundControl1
			// 
			this.surroundControl1.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.surroundControl1.Location = new System.Drawing.Point(1, 1);
			this.surroundControl1.Name = "surroundControl1";
			this.surroundControl1.Size = new System.Drawing.Size(371, 356);
			this.surroundControl1.TabIndex = 0;
			this.surroundControl1.Text = "surroundControl1";
			// 
			// SurroundGui
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Controls.Add(this.lockStereo);
			this.Controls.Add(this.lfeMuteSolo);
			this.Controls.Add(this.configurationName);
			this.Controls.Add(this.lfeLevelLabel);
			this.Controls.Add(this.lfeSlider);
			this.Controls.Add(this.surroundControl1);
			this.DoubleBuffered = true;
			this.Name = "SurroundGui";
			this.Size = new System.Drawing.Size(408, 356);
			this.Resize += new System.EventHandler(this.SurroundGui_Resize);
			((System.ComponentModel.ISupportInitialize)(this.lfeMuteSolo)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private AVFader.AVFader lfeSlider;
		private System.Windows.Forms.Label lfeLevelLabel;

		private SurroundControl surroundControl1;
		private System.Windows.Forms.LinkLabel configurationName;
		private System.Windows.Forms.PictureBox lfeMuteSolo;
		private System.Windows.Forms.Button lockStereo;
		private System.Windows.Forms.ToolTip toolTip1;

	}	
}
