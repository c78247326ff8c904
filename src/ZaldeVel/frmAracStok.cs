/*
 * Shows a grid of products that have stock above zero and lets the user narrow it by code or name.
 * On load, the form joins tburun with tbstokmiktar through tools.ExecuteTableCE and binds the
 * result with a fixed four-column style. The Ara button runs the same query with a LIKE filter and
 * replaces the style. Focus handlers on the search box turn the InputPanel on and off when
 * Diger.KlavyeOtomatikAcilsin is set, and closing the form runs the off path too.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Web.Services;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using M3PosDllNet;
using static ZaldeVel.DataAccessLayer;

namespace ZaldeVel
{
    public class frmAracStok : Form
    {
        /// <summary>
        /// Public static slot of this form's type; nothing in this class reads or assigns it.
        /// </summary>
        public static frmAracStok frmAracStk;

        private DataGrid dataGrid1;

        private TextBox txtAra;

        private Button btnAra;

        private InputPanel inputPanel1;

        private MainMenu mainMenu1;

        private MenuItem menuItem1;

        private IContainer components = null;

        public frmAracStok()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Builds the initial list and then sizes the grid from the screen's working area, so the
        /// Size set in InitializeComponent is only a starting value.
        /// </summary>
        private void frmAracStok_Load(object sender, EventArgs e)
        {
            DataTable dataTable = tools.ExecuteTableCE("SELECT ur_kod,ur_adi,stok_miktar,ur_kullbirim FROM tburun,tbstokmiktar WHERE ur_no=stok_urunno AND stok_miktar>0 ORDER BY ur_kod");
            DataGridTableStyle dataGridTableStyle = new DataGridTableStyle();
            DataGridTextBoxColumn dataGridTextBoxColumn = new DataGridTextBoxColumn();
            // Column names are read back from the returned table, so a query that lacks one of
            // these columns gives a null column and fails here.
            dataGridTextBoxColumn.MappingName = dataTable.Columns["ur_kod"].ColumnName;
            dataGridTextBoxColumn.HeaderText = "Stok Kodu";
            dataGridTextBoxColumn.Width = 60;
            dataGridTableStyle.GridColumnStyles.Add(dataGridTextBoxColumn);
            DataGridTextBoxColumn dataGridTextBoxColumn2 = new DataGridTextBoxColumn();
            dataGridTextBoxColumn2.MappingName = dataTable.Columns["ur_adi"].ColumnName;
            dataGridTextBoxColumn2.HeaderText = "Stok Adı";
            dataGridTextBoxColumn2.Width = 90;
            dataGridTableStyle.GridColumnStyles.Add(dataGridTextBoxColumn2);
            DataGridTextBoxColumn dataGridTextBoxColumn3 = new DataGridTextBoxColumn();
            dataGridTextBoxColumn3.MappingName = dataTable.Columns["stok_miktar"].ColumnName;
            dataGridTextBoxColumn3.HeaderText = "Miktar";
            // N2 shows quantities with two decimals, so 12.5 displays as 12.50.
            dataGridTextBoxColumn3.Format = "N2";
            dataGridTextBoxColumn3.Width = 45;
            dataGridTableStyle.GridColumnStyles.Add(dataGridTextBoxColumn3);
            DataGridTextBoxColumn dataGridTextBoxColumn4 = new DataGridTextBoxColumn();
            dataGridTextBoxColumn4.MappingName = dataTable.Columns["ur_kullbirim"].ColumnName;
            dataGridTextBoxColumn4.HeaderText = "Birim";
            dataGridTextBoxColumn4.Width = 25;
            dataGridTableStyle.GridColumnStyles.Add(dataGridTextBoxColumn4);
            this.dataGrid1.TableStyles.Add(dataGridTableStyle);
            this.dataGrid1.DataSource = dataTable.DefaultView;
            // Leaves 57 pixels below the grid when Diger.UsingCE is true and 5 otherwise; with a
            // 300 pixel working area and Top at 27, that gives a height of 216 or 268.
            if (Diger.UsingCE)
            {
                this.dataGrid1.Height = Screen.PrimaryScreen.WorkingArea.Height - this.dataGrid1.Top - 57;
            }
            else
            {
                this.dataGrid1.Height = Screen.PrimaryScreen.WorkingArea.Height - this.dataGrid1.Top - 5;
            }
        }

        /// <summary>
        /// Reruns the stock query filtered by the search box and rebuilds the grid style; the Ardı
        /// and Birim columns are wider here (100 and 35) than on load (90 and 25).
        /// </summary>
        private void btnAra_Click(object sender, EventArgs e)
        {
            // Each single quote becomes two, so the text reads as a literal quote inside the
            // quoted LIKE pattern; % and _ typed by the user still act as wildcards.
            string aranan = this.txtAra.Text.Replace("'", "''");
            // The term matches anywhere in either the name or the code, so "ab" finds "KABLO" by
            // name or "AB-10" by code.
            DataTable dataTable = tools.ExecuteTableCE("SELECT ur_kod, ur_adi ,stok_miktar ,ur_kullbirim FROM tburun,tbstokmiktar WHERE ur_no=stok_urunno AND stok_miktar>0 AND (ur_adi LIKE '%" + aranan + "%' OR ur_kod LIKE '%" + aranan + "%') ORDER BY ur_kod");
            DataGridTableStyle dataGridTableStyle = new DataGridTableStyle();
            DataGridTextBoxColumn dataGridTextBoxColumn = new DataGridTextBoxColumn();
            dataGridTextBoxColumn.MappingName = dataTable.Columns["ur_kod"].ColumnName;
            dataGridTextBoxColumn.HeaderText = "Stok Kodu";
            dataGridTextBoxColumn.Width = 60;
            dataGridTableStyle.GridColumnStyles.Add(dataGridTextBoxColumn);
            DataGridTextBoxColumn dataGridTextBoxColumn2 = new DataGridTextBoxColumn();
            dataGridTextBoxColumn2.MappingName = dataTable.Columns["ur_adi"].ColumnName;
            dataGridTextBoxColumn2.HeaderText = "Stok Adı";
            dataGridTextBoxColumn2.Width = 100;
            dataGridTableStyle.GridColumnStyles.Add(dataGridTextBoxColumn2);
            DataGridTextBoxColumn dataGridTextBoxColumn3 = new DataGridTextBoxColumn();
            dataGridTextBoxColumn3.MappingName = dataTable.Columns["stok_miktar"].ColumnName;
            dataGridTextBoxColumn3.HeaderText = "Miktar";
            dataGridTextBoxColumn3.Format = "N2";
            dataGridTextBoxColumn3.Width = 45;
            dataGridTableStyle.GridColumnStyles.Add(dataGridTextBoxColumn3);
            DataGridTextBoxColumn dataGridTextBoxColumn4 = new DataGridTextBoxColumn();
            dataGridTextBoxColumn4.MappingName = dataTable.Columns["ur_kullbirim"].ColumnName;
            dataGridTextBoxColumn4.HeaderText = "Birim";
            dataGridTextBoxColumn4.Width = 35;
            dataGridTableStyle.GridColumnStyles.Add(dataGridTextBoxColumn4);
            // Clearing first keeps exactly one table style in the grid, whatever the number of
            // earlier searches.
            this.dataGrid1.TableStyles.Clear();
            this.dataGrid1.TableStyles.Add(dataGridTableStyle);
            // With no matching rows, the previous data source stays bound under the new style, and
            // only the message is shown.
            if (dataTable.Rows.Count > 0)
            {
                this.dataGrid1.DataSource = dataTable.DefaultView;
            }
            else
            {
                MessageBox.Show("Kritere uygun stok bulunamadı");
            }
        }

        /// <summary>
        /// Turns the input panel on only when the automatic keyboard setting is on.
        /// </summary>
        private void txtAra_GotFocus(object sender, EventArgs e)
        {
            if (Diger.KlavyeOtomatikAcilsin)
            {
                this.inputPanel1.Enabled = true;
            }
        }

        /// <summary>
        /// Reuses the lost-focus handler so the input panel is turned off when the form closes,
        /// even if the search box still has focus.
        /// </summary>
        private void frmAracStok_Closing(object sender, CancelEventArgs e)
        {
            this.txtAra_LostFocus(sender, e);
        }

        private void txtAra_LostFocus(object sender, EventArgs e)
        {
            if (Diger.KlavyeOtomatikAcilsin)
            {
                this.inputPanel1.Enabled = false;
            }
        }

        /// <summary>
        /// Closes the form and then forces a garbage collection.
        /// </summary>
        private void mniGeri_Click(object sender, EventArgs e)
        {
            base.Close();
            GC.Collect();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a borderless, maximized form with the search box and Ara button on the top row
        /// and the grid below; the grid's height is replaced in Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGrid1 = new DataGrid();
            this.txtAra = new TextBox();
            this.btnAra = new Button();
            this.inputPanel1 = new InputPanel();
            this.mainMenu1 = new MainMenu();
            this.menuItem1 = new MenuItem();
            base.SuspendLayout();
            this.dataGrid1.BackgroundColor = Color.FromArgb(128, 128, 128);
            this.dataGrid1.Location = new Point(2, 27);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.RowHeadersVisible = false;
            this.dataGrid1.Size = new Size(235, 257);
            this.dataGrid1.TabIndex = 0;
            this.txtAra.BackColor = Color.FromArgb(255, 255, 192);
            this.txtAra.Location = new Point(3, 3);
            this.txtAra.Name = "txtAra";
            this.txtAra.Size = new Size(201, 23);
            this.txtAra.TabIndex = 1;
            this.txtAra.GotFocus += new EventHandler(this.txtAra_GotFocus);
            this.txtAra.LostFocus += new EventHandler(this.txtAra_LostFocus);
            this.btnAra.Location = new Point(208, 3);
            this.btnAra.Name = "btnAra";
            this.btnAra.Size = new Size(29, 19);
            this.btnAra.TabIndex = 2;
            this.btnAra.Text = "Ara";
            this.btnAra.Click += new EventHandler(this.btnAra_Click);
            this.mainMenu1.MenuItems.Add(this.menuItem1);
            this.menuItem1.Text = "Geri";
            this.menuItem1.Click += new EventHandler(this.mniGeri_Click);
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            base.AutoScroll = true;
            base.ClientSize = new Size(638, 455);
            base.Controls.Add(this.btnAra);
            base.Controls.Add(this.txtAra);
            base.Controls.Add(this.dataGrid1);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Menu = this.mainMenu1;
            base.MinimizeBox = false;
            base.Name = "frmAracStok";
            this.Text = "Araç Stok Durumu";
            base.WindowState = FormWindowState.Maximized;
            base.Load += new EventHandler(this.frmAracStok_Load);
            base.Closing += new CancelEventHandler(this.frmAracStok_Closing);
            base.ResumeLayout(false);
        }
    }
}
