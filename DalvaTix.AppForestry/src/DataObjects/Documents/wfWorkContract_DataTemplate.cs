/*
 * Defines a row template for work-contract lists: three labels bound to number, date_format and
 * partner.name on a black rounded panel, built in the constructor.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Resco.UIElements;
using Resco.UIElements.Controls;
using OpenNETCF.ORM;
using DalvaTix.AppForestry.DataObjects;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.wfResco;

using Resco.Controls.SmartGrid;

namespace DalvaTix.AppForestry.DataObjects.Documents
{
    public class wfWorkContract_DataTemplate : Resco.UIElements.UIUserPanel
    {
        #region Private Vars

        private Resco.UIElements.UILabel l_ID;
        private Resco.UIElements.UILabel l_Date;
        /// <summary>
        /// Unlike the other labels, l_Name is public, so code holding the template can reach the
        /// partner-name label.
        /// </summary>
        public Resco.UIElements.UILabel l_Name;
        // Required designer variable.
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.l_ID = new Resco.UIElements.UILabel();
            this.l_Date = new Resco.UIElements.UILabel();
            this.l_Name = new Resco.UIElements.UILabel();
            this.SuspendLayout();
            // 
            // l_ID
            // 
            this.l_ID.AutoSize = false;
            this.l_ID.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "number", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.l_ID.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.l_ID.ForeColor = System.Drawing.Color.White;
            this.l_ID.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 2, 5, 0, 0, 145, 15);
            this.l_ID.Name = "l_ID";
            this.l_ID.TextFormat = "№ {0}";            
            // 
            // l_Date
            // 
            this.l_Date.AutoSize = false;
            this.l_Date.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "date_format", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.l_Date.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.l_Date.ForeColor = System.Drawing.Color.White;
            this.l_Date.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Top, 0, 5, 2, 0, 81, 15);
            this.l_Date.Name = "l_Date";
            this.l_Date.TabIndex = 1;
            this.l_Date.TextAlignment = Resco.Drawing.Alignment.BottomCenter;
            // 
            // l_Name
            // 
            this.l_Name.AutoSize = false;
            this.l_Name.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "partner.name", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.l_Name.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.l_Name.ForeColor = System.Drawing.Color.White;
            this.l_Name.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Fill, Resco.UIElements.VAlignment.Top, 0, 23, 0, 0, 234, 26);
            this.l_Name.Name = "l_Name";
            this.l_Name.TabIndex = 2;
            this.l_Name.TextAlignment = Resco.Drawing.Alignment.MiddleLeft;
            // 
            // wfWorkContract_DataTemplate
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.Black;
            this.Children.Add(this.l_ID);
            this.Children.Add(this.l_Date);
            this.Children.Add(this.l_Name);
            this.Padding = new Resco.UIElements.Thickness(3);
            this.RoundedCornerRadius = 10;
            this.Size = new System.Drawing.Size(240, 55);
            this.ResumeLayout();

        }

        #endregion
        #region - Constructors -

        /// <summary>
        /// Only builds the labels; their text comes from whatever object the template is bound to.
        /// </summary>
        public wfWorkContract_DataTemplate()
        {
            InitializeComponent();
        }

        #endregion
    }
}
