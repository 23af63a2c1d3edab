namespace VelnoTo
{
    partial class Form1
    {
        /// <summary>
        /// 必需的设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容
        /// </summary>
        private void InitializeComponent()
        {
            this.labelType = new System.Windows.Forms.Label();
            this.comboType = new System.Windows.Forms.ComboBox();
            this.labelQ = new System.Windows.Forms.Label();
            this.textQ = new System.Windows.Forms.TextBox();
            this.labelQd = new System.Windows.Forms.Label();
            this.textQd = new System.Windows.Forms.TextBox();
            this.labelQdd = new System.Windows.Forms.Label();
            this.textQdd = new System.Windows.Forms.TextBox();
            this.checkGravity = new System.Windows.Forms.CheckBox();
            this.buttonTorque = new System.Windows.Forms.Button();
            this.textTorque = new System.Windows.Forms.TextBox();
            this.labelDistance = new System.Windows.Forms.Label();
            this.textDistance = new System.Windows.Forms.TextBox();
            this.labelVm = new System.Windows.Forms.Label();
            this.textVm = new System.Windows.Forms.TextBox();
            this.labelJm = new System.Windows.Forms.Label();
            this.textJm = new System.Windows.Forms.TextBox();
            this.buttonPlan = new System.Windows.Forms.Button();
            this.textPlan = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // labelType
            // 
            this.labelType.AutoSize = true;
            this.labelType.Location = new System.Drawing.Point(12, 15);
            this.labelType.Name = "labelType";
            this.labelType.Text = "Robot";
            // 
            // comboType
            // 
            this.comboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboType.Items.AddRange(new object[] {
            "I3",
            "I5",
            "I7",
            "I0_1",
            "I0_2"});
            this.comboType.Location = new System.Drawing.Point(80, 12);
            this.comboType.Name = "comboType";
            this.comboType.Size = new System.Drawing.Size(100, 21);
            this.comboType.SelectedIndexChanged += new System.EventHandler(this.comboType_SelectedIndexChanged);
            // 
            // labelQ
            // 
            this.labelQ.AutoSize = true;
            this.labelQ.Location = new System.Drawing.Point(12, 45);
            this.labelQ.Name = "labelQ";
            this.labelQ.Text = "q";
            // 
            // textQ
            // 
            this.textQ.Location = new System.Drawing.Point(80, 42);
            this.textQ.Name = "textQ";
            this.textQ.Size = new System.Drawing.Size(300, 20);
            // 
            // labelQd
            // 
            this.labelQd.AutoSize = true;
            this.labelQd.Location = new System.Drawing.Point(12, 71);
            this.labelQd.Name = "labelQd";
            this.labelQd.Text = "qd";
            // 
            // textQd
            // 
            this.textQd.Location = new System.Drawing.Point(80, 68);
            this.textQd.Name = "textQd";
            this.textQd.Size = new System.Drawing.Size(300, 20);
            // 
            // labelQdd
            // 
            this.labelQdd.AutoSize = true;
            this.labelQdd.Location = new System.Drawing.Point(12, 97);
            this.labelQdd.Name = "labelQdd";
            this.labelQdd.Text = "qdd";
            // 
            // textQdd
            // 
            this.textQdd.Location = new System.Drawing.Point(80, 94);
            this.textQdd.Name = "textQdd";
            this.textQdd.Size = new System.Drawing.Size(300, 20);
            // 
            // checkGravity
            // 
            this.checkGravity.AutoSize = true;
            this.checkGravity.Checked = true;
            this.checkGravity.Location = new System.Drawing.Point(80, 122);
            this.checkGravity.Name = "checkGravity";
            this.checkGravity.Text = "Gravity";
            // 
            // buttonTorque
            // 
            this.buttonTorque.Location = new System.Drawing.Point(305, 120);
            this.buttonTorque.Name = "buttonTorque";
            this.buttonTorque.Size = new System.Drawing.Size(75, 23);
            this.buttonTorque.Text = "Torque";
            this.buttonTorque.Click += new System.EventHandler(this.buttonTorque_Click);
            // 
            // textTorque
            // 
            this.textTorque.Location = new System.Drawing.Point(12, 150);
            this.textTorque.Multiline = true;
            this.textTorque.Name = "textTorque";
            this.textTorque.ReadOnly = true;
            this.textTorque.Size = new System.Drawing.Size(368, 110);
            // 
            // labelDistance
            // 
            this.labelDistance.AutoSize = true;
            this.labelDistance.Location = new System.Drawing.Point(400, 45);
            this.labelDistance.Name = "labelDistance";
            this.labelDistance.Text = "Distance";
            // 
            // textDistance
            // 
            this.textDistance.Location = new System.Drawing.Point(470, 42);
            this.textDistance.Name = "textDistance";
            this.textDistance.Size = new System.Drawing.Size(100, 20);
            // 
            // labelVm
            // 
            this.labelVm.AutoSize = true;
            this.labelVm.Location = new System.Drawing.Point(400, 71);
            this.labelVm.Name = "labelVm";
            this.labelVm.Text = "Vm";
            // 
            // textVm
            // 
            this.textVm.Location = new System.Drawing.Point(470, 68);
            this.textVm.Name = "textVm";
            this.textVm.Size = new System.Drawing.Size(100, 20);
            // 
            // labelJm
            // 
            this.labelJm.AutoSize = true;
            this.labelJm.Location = new System.Drawing.Point(400, 97);
            this.labelJm.Name = "labelJm";
            this.labelJm.Text = "Jm";
            // 
            // textJm
            // 
            this.textJm.Location = new System.Drawing.Point(470, 94);
            this.textJm.Name = "textJm";
            this.textJm.Size = new System.Drawing.Size(100, 20);
            // 
            // buttonPlan
            // 
            this.buttonPlan.Location = new System.Drawing.Point(495, 120);
            this.buttonPlan.Name = "buttonPlan";
            this.buttonPlan.Size = new System.Drawing.Size(75, 23);
            this.buttonPlan.Text = "Plan";
            this.buttonPlan.Click += new System.EventHandler(this.buttonPlan_Click);
            // 
            // textPlan
            // 
            this.textPlan.Location = new System.Drawing.Point(400, 150);
            this.textPlan.Multiline = true;
            this.textPlan.Name = "textPlan";
            this.textPlan.ReadOnly = true;
            this.textPlan.Size = new System.Drawing.Size(170, 110);
            // 
            // Form1
            // 
            this.ClientSize = new System.Drawing.Size(584, 272);
            this.Controls.Add(this.labelType);
            this.Controls.Add(this.comboType);
            this.Controls.Add(this.labelQ);
            this.Controls.Add(this.textQ);
            this.Controls.Add(this.labelQd);
            this.Controls.Add(this.textQd);
            this.Controls.Add(this.labelQdd);
            this.Controls.Add(this.textQdd);
            this.Controls.Add(this.checkGravity);
            this.Controls.Add(this.buttonTorque);
            this.Controls.Add(this.textTorque);
            this.Controls.Add(this.labelDistance);
            this.Controls.Add(this.textDistance);
            this.Controls.Add(this.labelVm);
            this.Controls.Add(this.textVm);
            this.Controls.Add(this.labelJm);
            this.Controls.Add(this.textJm);
            this.Controls.Add(this.buttonPlan);
            this.Controls.Add(this.textPlan);
            this.Name = "Form1";
            this.Text = "VelnoTo";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelType;
        internal System.Windows.Forms.ComboBox comboType;
        private System.Windows.Forms.Label labelQ;
        internal System.Windows.Forms.TextBox textQ;
        private System.Windows.Forms.Label labelQd;
        internal System.Windows.Forms.TextBox textQd;
        private System.Windows.Forms.Label labelQdd;
        internal System.Windows.Forms.TextBox textQdd;
        internal System.Windows.Forms.CheckBox checkGravity;
        internal System.Windows.Forms.Button buttonTorque;
        internal System.Windows.Forms.TextBox textTorque;
        private System.Windows.Forms.Label labelDistance;
        internal System.Windows.Forms.TextBox textDistance;
        private System.Windows.Forms.Label labelVm;
        internal System.Windows.Forms.TextBox textVm;
        private System.Windows.Forms.Label labelJm;
        internal System.Windows.Forms.TextBox textJm;
        internal System.Windows.Forms.Button buttonPlan;
        internal System.Windows.Forms.TextBox textPlan;
    }
}
