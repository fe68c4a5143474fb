namespace CSnipes
{
    partial class SpriteSource
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox picBullet4;
        private System.Windows.Forms.PictureBox picBullet3;
        private System.Windows.Forms.PictureBox picBullet2;
        private System.Windows.Forms.PictureBox picBullet1;
        private System.Windows.Forms.PictureBox picFace2;
        private System.Windows.Forms.PictureBox picFace1;
        private System.Windows.Forms.PictureBox picFactory1;
        private System.Windows.Forms.PictureBox picFactory2;
        private System.Windows.Forms.PictureBox picFactory3;
        private System.Windows.Forms.PictureBox picExplode1;
        private System.Windows.Forms.PictureBox picExplode2;
        private System.Windows.Forms.PictureBox picExplode3;
        private System.Windows.Forms.PictureBox picExplode4;
        private System.Windows.Forms.PictureBox picExplode5;
        private System.Windows.Forms.PictureBox picExplode6;
        private System.Windows.Forms.PictureBox picExplode7;
        private System.Windows.Forms.PictureBox picExplode8;
        private System.Windows.Forms.PictureBox picSnipe;
        private System.Windows.Forms.PictureBox picFace3;
        private System.Windows.Forms.PictureBox picFace4;
        private System.Windows.Forms.PictureBox picFactory4;
        private System.Windows.Forms.PictureBox picInvisibleFace1;
        private System.Windows.Forms.PictureBox picInvisibleFace2;
        private System.Windows.Forms.PictureBox picInvisibleFace3;
        private System.Windows.Forms.PictureBox picInvisibleFace4;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpriteSource));
            this.picBullet4 = new System.Windows.Forms.PictureBox();
            this.picBullet3 = new System.Windows.Forms.PictureBox();
            this.picBullet2 = new System.Windows.Forms.PictureBox();
            this.picBullet1 = new System.Windows.Forms.PictureBox();
            this.picFace2 = new System.Windows.Forms.PictureBox();
            this.picFace1 = new System.Windows.Forms.PictureBox();
            this.picFactory1 = new System.Windows.Forms.PictureBox();
            this.picFactory2 = new System.Windows.Forms.PictureBox();
            this.picFactory3 = new System.Windows.Forms.PictureBox();
            this.picExplode1 = new System.Windows.Forms.PictureBox();
            this.picExplode2 = new System.Windows.Forms.PictureBox();
            this.picExplode3 = new System.Windows.Forms.PictureBox();
            this.picExplode4 = new System.Windows.Forms.PictureBox();
            this.picExplode5 = new System.Windows.Forms.PictureBox();
            this.picExplode6 = new System.Windows.Forms.PictureBox();
            this.picExplode7 = new System.Windows.Forms.PictureBox();
            this.picExplode8 = new System.Windows.Forms.PictureBox();
            this.picSnipe = new System.Windows.Forms.PictureBox();
            this.picFace3 = new System.Windows.Forms.PictureBox();
            this.picFace4 = new System.Windows.Forms.PictureBox();
            this.picFactory4 = new System.Windows.Forms.PictureBox();
            this.picInvisibleFace1 = new System.Windows.Forms.PictureBox();
            this.picInvisibleFace2 = new System.Windows.Forms.PictureBox();
            this.picInvisibleFace3 = new System.Windows.Forms.PictureBox();
            this.picInvisibleFace4 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picBullet4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBullet3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBullet2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBullet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFace2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFace1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFactory1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFactory2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFactory3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picExplode1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picExplode2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picExplode3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picExplode4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picExplode5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picExplode6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picExplode7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picExplode8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSnipe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFace3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFace4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFactory4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picInvisibleFace1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picInvisibleFace2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picInvisibleFace3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picInvisibleFace4)).BeginInit();
            // 
            // picBullet4
            // 
            this.picBullet4.BackColor = System.Drawing.Color.Transparent;
            this.picBullet4.Image = ((System.Drawing.Image)(resources.GetObject("picBullet4.Image")));
            this.picBullet4.Location = new System.Drawing.Point(283, 101);
            this.picBullet4.Name = "picBullet4";
            this.picBullet4.Size = new System.Drawing.Size(24, 24);
            this.picBullet4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picBullet4.TabIndex = 22;
            this.picBullet4.TabStop = false;
            this.picBullet4.Visible = false;
            // 
            // picBullet3
            // 
            this.picBullet3.BackColor = System.Drawing.Color.Transparent;
            this.picBullet3.Image = ((System.Drawing.Image)(resources.GetObject("picBullet3.Image")));
            this.picBullet3.Location = new System.Drawing.Point(259, 101);
            this.picBullet3.Name = "picBullet3";
            this.picBullet3.Size = new System.Drawing.Size(24, 24);
            this.picBullet3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picBullet3.TabIndex = 21;
            this.picBullet3.TabStop = false;
            this.picBullet3.Visible = false;
            // 
            // picBullet2
            // 
            this.picBullet2.BackColor = System.Drawing.Color.Transparent;
            this.picBullet2.Image = ((System.Drawing.Image)(resources.GetObject("picBullet2.Image")));
            this.picBullet2.Location = new System.Drawing.Point(237, 101);
            this.picBullet2.Name = "picBullet2";
            this.picBullet2.Size = new System.Drawing.Size(24, 24);
            this.picBullet2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picBullet2.TabIndex = 20;
            this.picBullet2.TabStop = false;
            this.picBullet2.Visible = false;
            // 
            // picBullet1
            // 
            this.picBullet1.BackColor = System.Drawing.Color.Transparent;
            this.picBullet1.Image = ((System.Drawing.Image)(resources.GetObject("picBullet1.Image")));
            this.picBullet1.Location = new System.Drawing.Point(215, 101);
            this.picBullet1.Name = "picBullet1";
            this.picBullet1.Size = new System.Drawing.Size(24, 24);
            this.picBullet1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picBullet1.TabIndex = 19;
            this.picBullet1.TabStop = false;
            this.picBullet1.Visible = false;
            // 
            // picFace2
            // 
            this.picFace2.BackColor = System.Drawing.Color.Transparent;
            this.picFace2.Image = ((System.Drawing.Image)(resources.GetObject("picFace2.Image")));
            this.picFace2.Location = new System.Drawing.Point(333, 49);
            this.picFace2.Name = "picFace2";
            this.picFace2.Size = new System.Drawing.Size(48, 48);
            this.picFace2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picFace2.TabIndex = 18;
            this.picFace2.TabStop = false;
            this.picFace2.Visible = false;
            // 
            // picFace1
            // 
            this.picFace1.BackColor = System.Drawing.Color.Transparent;
            this.picFace1.Image = ((System.Drawing.Image)(resources.GetObject("picFace1.Image")));
            this.picFace1.Location = new System.Drawing.Point(311, 49);
            this.picFace1.Name = "picFace1";
            this.picFace1.Size = new System.Drawing.Size(48, 48);
            this.picFace1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picFace1.TabIndex = 17;
            this.picFace1.TabStop = false;
            this.picFace1.Visible = false;
            // 
            // picFactory1
            // 
            this.picFactory1.BackColor = System.Drawing.Color.Transparent;
            this.picFactory1.Image = ((System.Drawing.Image)(resources.GetObject("picFactory1.Image")));
            this.picFactory1.Location = new System.Drawing.Point(333, 49);
            this.picFactory1.Name = "picFactory1";
            this.picFactory1.Size = new System.Drawing.Size(48, 48);
            this.picFactory1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picFactory1.TabIndex = 18;
            this.picFactory1.TabStop = false;
            this.picFactory1.Visible = false;
            // 
            // picFactory2
            // 
            this.picFactory2.BackColor = System.Drawing.Color.Transparent;
            this.picFactory2.Image = ((System.Drawing.Image)(resources.GetObject("picFactory2.Image")));
            this.picFactory2.Location = new System.Drawing.Point(333, 49);
            this.picFactory2.Name = "picFactory2";
            this.picFactory2.Size = new System.Drawing.Size(48, 48);
            this.picFactory2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picFactory2.TabIndex = 18;
            this.picFactory2.TabStop = false;
            this.picFactory2.Visible = false;
            // 
            // picFactory3
            // 
            this.picFactory3.BackColor = System.Drawing.Color.Transparent;
            this.picFactory3.Image = ((System.Drawing.Image)(resources.GetObject("picFactory3.Image")));
            this.picFactory3.Location = new System.Drawing.Point(333, 49);
            this.picFactory3.Name = "picFactory3";
            this.picFactory3.Size = new System.Drawing.Size(48, 48);
            this.picFactory3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picFactory3.TabIndex = 18;
            this.picFactory3.TabStop = false;
            this.picFactory3.Visible = false;
            // 
            // picExplode1
            // 
            this.picExplode1.BackColor = System.Drawing.Color.Transparent;
            this.picExplode1.Image = ((System.Drawing.Image)(resources.GetObject("picExplode1.Image")));
            this.picExplode1.Location = new System.Drawing.Point(333, 49);
            this.picExplode1.Name = "picExplode1";
            this.picExplode1.Size = new System.Drawing.Size(24, 24);
            this.picExplode1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picExplode1.TabIndex = 18;
            this.picExplode1.TabStop = false;
            this.picExplode1.Visible = false;
            // 
            // picExplode2
            // 
            this.picExplode2.BackColor = System.Drawing.Color.Transparent;
            this.picExplode2.Image = ((System.Drawing.Image)(resources.GetObject("picExplode2.Image")));
            this.picExplode2.Location = new System.Drawing.Point(333, 49);
            this.picExplode2.Name = "picExplode2";
            this.picExplode2.Size = new System.Drawing.Size(24, 24);
            this.picExplode2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picExplode2.TabIndex = 18;
            this.picExplode2.TabStop = false;
            this.picExplode2.Visible = false;
            // 
            // picExplode3
            // 
            this.picExplode3.BackColor = System.Drawing.Color.Transparent;
            this.picExplode3.Image = ((System.Drawing.Image)(resources.GetObject("picExplode3.Image")));
            this.picExplode3.Location = new System.Drawing.Point(333, 49);
            this.picExplode3.Name = "picExplode3";
            this.picExplode3.Size = new System.Drawing.Size(24, 24);
            this.picExplode3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picExplode3.TabIndex = 18;
            this.picExplode3.TabStop = false;
            this.picExplode3.Visible = false;
            // 
            // picExplode4
            // 
            this.picExplode4.BackColor = System.Drawing.Color.Transparent;
            this.picExplode4.Image = ((System.Drawing.Image)(resources.GetObject("picExplode4.Image")));
            this.picExplode4.Location = new System.Drawing.Point(333, 49);
            this.picExplode4.Name = "picExplode4";
            this.picExplode4.Size = new System.Drawing.Size(24, 24);
            this.picExplode4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picExplode4.TabIndex = 18;
            this.picExplode4.TabStop = false;
            this.picExplode4.Visible = false;
            // 
            // picExplode5
            // 
            this.picExplode5.BackColor = System.Drawing.Color.Transparent;
            this.picExplode5.Image = ((System.Drawing.Image)(resources.GetObject("picExplode5.Image")));
            this.picExplode5.Location = new System.Drawing.Point(333, 49);
            this.picExplode5.Name = "picExplode5";
            this.picExplode5.Size = new System.Drawing.Size(24, 24);
            this.picExplode5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picExplode5.TabIndex = 18;
            this.picExplode5.TabStop = false;
            this.picExplode5.Visible = false;
            // 
            // picExplode6
            // 
            this.picExplode6.BackColor = System.Drawing.Color.Transparent;
            this.picExplode6.Image = ((System.Drawing.Image)(resources.GetObject("picExplode6.Image")));
            this.picExplode6.Location = new System.Drawing.Point(333, 49);
            this.picExplode6.Name = "picExplode6";
            this.picExplode6.Size = new System.Drawing.Size(24, 24);
            this.picExplode6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picExplode6.TabIndex = 18;
            this.picExplode6.TabStop = false;
            this.picExplode6.Visible = false;
            // 
            // picExplode7
            // 
            this.picExplode7.BackColor = System.Drawing.Color.Transparent;
            this.picExplode7.Image = ((System.Drawing.Image)(resources.GetObject("picExplode7.Image")));
            this.picExplode7.Location = new System.Drawing.Point(333, 49);
            this.picExplode7.Name = "picExplode7";
            this.picExplode7.Size = new System.Drawing.Size(24, 24);
            this.picExplode7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picExplode7.TabIndex = 18;
            this.picExplode7.TabStop = false;
            this.picExplode7.Visible = false;
            // 
            // picExplode8
            // 
            this.picExplode8.BackColor = System.Drawing.Color.Transparent;
            this.picExplode8.Image = ((System.Drawing.Image)(resources.GetObject("picExplode8.Image")));
            this.picExplode8.Location = new System.Drawing.Point(333, 49);
            this.picExplode8.Name = "picExplode8";
            this.picExplode8.Size = new System.Drawing.Size(24, 24);
            this.picExplode8.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picExplode8.TabIndex = 18;
            this.picExplode8.TabStop = false;
            this.picExplode8.Visible = false;
            // 
            // picSnipe
            // 
            this.picSnipe.BackColor = System.Drawing.Color.Transparent;
            this.picSnipe.Image = ((System.Drawing.Image)(resources.GetObject("picSnipe.Image")));
            this.picSnipe.Location = new System.Drawing.Point(283, 101);
            this.picSnipe.Name = "picSnipe";
            this.picSnipe.Size = new System.Drawing.Size(72, 72);
            this.picSnipe.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picSnipe.TabIndex = 22;
            this.picSnipe.TabStop = false;
            this.picSnipe.Visible = false;
            // 
            // picFace3
            // 
            this.picFace3.BackColor = System.Drawing.Color.Transparent;
            this.picFace3.Image = ((System.Drawing.Image)(resources.GetObject("picFace3.Image")));
            this.picFace3.Location = new System.Drawing.Point(333, 49);
            this.picFace3.Name = "picFace3";
            this.picFace3.Size = new System.Drawing.Size(48, 48);
            this.picFace3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picFace3.TabIndex = 18;
            this.picFace3.TabStop = false;
            this.picFace3.Visible = false;
            // 
            // picFace4
            // 
            this.picFace4.BackColor = System.Drawing.Color.Transparent;
            this.picFace4.Image = ((System.Drawing.Image)(resources.GetObject("picFace4.Image")));
            this.picFace4.Location = new System.Drawing.Point(333, 49);
            this.picFace4.Name = "picFace4";
            this.picFace4.Size = new System.Drawing.Size(48, 48);
            this.picFace4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picFace4.TabIndex = 18;
            this.picFace4.TabStop = false;
            this.picFace4.Visible = false;
            // 
            // picFactory4
            // 
            this.picFactory4.BackColor = System.Drawing.Color.Transparent;
            this.picFactory4.Image = ((System.Drawing.Image)(resources.GetObject("picFactory4.Image")));
            this.picFactory4.Location = new System.Drawing.Point(333, 49);
            this.picFactory4.Name = "picFactory4";
            this.picFactory4.Size = new System.Drawing.Size(48, 48);
            this.picFactory4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picFactory4.TabIndex = 18;
            this.picFactory4.TabStop = false;
            this.picFactory4.Visible = false;
            // 
            // picInvisibleFace1
            // 
            this.picInvisibleFace1.BackColor = System.Drawing.Color.Transparent;
            this.picInvisibleFace1.Image = ((System.Drawing.Image)(resources.GetObject("picInvisibleFace1.Image")));
            this.picInvisibleFace1.Location = new System.Drawing.Point(311, 49);
            this.picInvisibleFace1.Name = "picInvisibleFace1";
            this.picInvisibleFace1.Size = new System.Drawing.Size(48, 48);
            this.picInvisibleFace1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picInvisibleFace1.TabIndex = 17;
            this.picInvisibleFace1.TabStop = false;
            this.picInvisibleFace1.Visible = false;
            // 
            // picInvisibleFace2
            // 
            this.picInvisibleFace2.BackColor = System.Drawing.Color.Transparent;
            this.picInvisibleFace2.Image = ((System.Drawing.Image)(resources.GetObject("picInvisibleFace2.Image")));
            this.picInvisibleFace2.Location = new System.Drawing.Point(333, 49);
            this.picInvisibleFace2.Name = "picInvisibleFace2";
            this.picInvisibleFace2.Size = new System.Drawing.Size(48, 48);
            this.picInvisibleFace2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picInvisibleFace2.TabIndex = 18;
            this.picInvisibleFace2.TabStop = false;
            this.picInvisibleFace2.Visible = false;
            // 
            // picInvisibleFace3
            // 
            this.picInvisibleFace3.BackColor = System.Drawing.Color.Transparent;
            this.picInvisibleFace3.Image = ((System.Drawing.Image)(resources.GetObject("picInvisibleFace3.Image")));
            this.picInvisibleFace3.Location = new System.Drawing.Point(333, 49);
            this.picInvisibleFace3.Name = "picInvisibleFace3";
            this.picInvisibleFace3.Size = new System.Drawing.Size(48, 48);
            this.picInvisibleFace3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picInvisibleFace3.TabIndex = 18;
            this.picInvisibleFace3.TabStop = false;
            this.picInvisibleFace3.Visible = false;
            // 
            // picInvisibleFace4
            // 
            this.picInvisibleFace4.BackColor = System.Drawing.Color.Transparent;
            this.picInvisibleFace4.Image = ((System.Drawing.Image)(resources.GetObject("picInvisibleFace4.Image")));
            this.picInvisibleFace4.Location = new System.Drawing.Point(333, 49);
            this.picInvisibleFace4.Name = "picInvisibleFace4";
            this.picInvisibleFace4.Size = new System.Drawing.Size(48, 48);
            this.picInvisibleFace4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picInvisibleFace4.TabIndex = 18;
            this.picInvisibleFace4.TabStop = false;
            this.picInvisibleFace4.Visible = false;
            ((System.ComponentModel.ISupportInitialize)(this.picBullet4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBullet3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBullet2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBullet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFace2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFace1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFactory1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFactory2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFactory3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picExplode1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picExplode2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picExplode3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picExplode4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picExplode5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picExplode6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picExplode7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picExplode8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSnipe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFace3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFace4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFactory4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picInvisibleFace1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picInvisibleFace2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picInvisibleFace3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picInvisibleFace4)).EndInit();
        }

        #endregion
    }
}
