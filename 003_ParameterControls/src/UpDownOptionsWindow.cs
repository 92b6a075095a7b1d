/*
 * A fixed-border Windows Forms dialog that hosts the WPF UpDownOptions control in an ElementHost
 * filling its 449 by 120 client area. It closes itself when that control raises Close.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Windows.Forms.Integration;

namespace ParameterControls
    {
    public class UpDownOptionsWindow : Form
        {
        private ElementHost elementHost1;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public UpDownOptions upDownOptions = new UpDownOptions();

        public UpDownOptionsWindow()
            {
            InitializeComponent();

            // The child is attached after InitializeComponent, which creates elementHost1 and
            // leaves its Child null.
            elementHost1.Child = upDownOptions;
            upDownOptions.Close += new Action(upDownOptions_Close);
            }

        void upDownOptions_Close()
            {
            // Closing raises FormClosed, which UpDown handles to read the edited settings back.
            this.Close();
            }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
            {
            // components is not assigned anywhere in this class, so only base.Dispose does any
            // work here.
            if (disposing && (components != null))
                {
                components.Dispose();
                }
            base.Dispose(disposing);
            }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
            {
            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            this.SuspendLayout();
            // 
            // elementHost1
            // 
            this.elementHost1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHost1.Location = new System.Drawing.Point(0, 0);
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.Size = new System.Drawing.Size(449, 120);
            this.elementHost1.TabIndex = 0;
            this.elementHost1.Text = "elementHost1";
            this.elementHost1.Child = null;
            // 
            // UpDownOptionsWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(449, 120);
            this.Controls.Add(this.elementHost1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "UpDownOptionsWindow";
            this.Text = "UpDownOptionsWindow";
            this.ResumeLayout(false);
            }
        }
    }
