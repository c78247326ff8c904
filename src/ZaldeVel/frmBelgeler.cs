/*
 * Lists stored documents of one kind at a time (sales orders, sales invoices, purchase invoices,
 * sales returns or collections) from a local SQL Server Compact database, and lets the user view,
 * edit, cancel or delete the selected one. Choosing a kind in the combo box runs Islemler, which
 * fills a grid and its total. Selecting a row copies the customer name, timestamp and id into
 * shared state (datesip, islemno and DataAccessLayer.Cari.GerekliBilgiler), and each menu action
 * reads that state, so a row has to be selected first. Viewing and editing copy the document's
 * lines into the static dtSipSat table, open another form and close this one. Deleting and
 * cancelling undo balance, stock and cash entries through a series of separate SQL statements and
 * then reload the list, where cancelled documents appear with negative ids and a highlight. A
 * daily summary panel and plain-text invoice and collection lists can also be built and sent to a
 * serial or thermal printer chosen from registry settings.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.IO.Ports;
using Microsoft.WindowsCE.Forms;
using System.Text;
using System.Threading;

namespace ZaldeVel
{
	public class frmBelgeler : System.Windows.Forms.Form
    {
        public static frmBelgeler frmBelgler;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.MenuItem mniBelgeyiIptalEt;
        private System.Windows.Forms.MenuItem menuItem4;
        private System.Windows.Forms.MenuItem mniFaturaListesi;
        private System.Windows.Forms.MenuItem mniTahsilatListesi;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.DataGrid dgSiparis;
        private System.Windows.Forms.DataGrid dgSatis;
        /// <summary>
        /// Kind of document currently listed, one of the combo-box texts. Islemler sets it, and the
        /// view, edit, delete and cancel handlers switch on it; while it is still null, none of
        /// their cases match.
        /// </summary>
        private string islem;
        private System.Windows.Forms.ComboBox cbBelgeTuru;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Lines of the document being opened, filled by BelgeGuncelleVeyaGoruntule just before the
        /// next form is shown. Load creates its columns by name only, so they are string columns
        /// and every value copied in is stored as text.
        /// </summary>
        public static System.Data.DataTable dtSipSat;
        /// <summary>
        /// Adapter used by TahsilatGuncelle. GenelSatisRaporu, IptalSatis and IptalAlis each
        /// declare a local da that hides this field.
        /// </summary>
        SqlCeDataAdapter da;
        /// <summary>
        /// Timestamp of the selected row, formatted as yyyy-MM-dd HH:mm:ss. Delete, cancel and
        /// collection-edit queries find their record by comparing a date column with this string,
        /// so changing the format changes which rows those queries match. It is cleared after a
        /// delete and after a sales or purchase cancellation.
        /// </summary>
        private string datesip = "";
        /// <summary>
        /// Id of the selected document, read from the grid's first column. The list queries negate
        /// the id of cancelled documents, so a negative value here marks a cancelled row. The
        /// combo-box handler resets it to 0.
        /// </summary>
        private int islemno = 0;
        private System.Windows.Forms.MenuItem menuItem5;
        private System.Windows.Forms.MenuItem menuItem6;
        private System.Windows.Forms.MenuItem menuItem7;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblSatis;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblCiro;
        private System.Windows.Forms.Label lblToplam;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.DataGrid dgNakit;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.DataGrid dgKredi;
        private System.Windows.Forms.DataGrid dgCek;
        private System.Windows.Forms.DataGrid dgSenet;
        private System.Windows.Forms.Label lblTop2;
        private System.Windows.Forms.Label lblTop;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label lblSatislar;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblsenet;
        private System.Windows.Forms.Label lblcek;
        private System.Windows.Forms.Label lblkart;
        private System.Windows.Forms.Label lblNakitTutar;
        private System.Windows.Forms.Label lblIade;
        private System.Windows.Forms.Label lblTahTop;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label lblSiparis;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label lblalis;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Button btnYazdir;
        /// <summary>
        /// Index of the collection tab whose grid last changed cell or got focus. It is passed to
        /// TahsilatGuncelle to choose which table to load.
        /// </summary>
        private int tabpage = 0;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Set while Islemler runs. Islemler calls Application.DoEvents, which can handle queued
        /// input such as another combo-box change; the flag makes that nested call return at once
        /// instead of rebuilding a grid halfway through.
        /// </summary>
        private bool _islemlerCalisiyor;


        public frmBelgeler()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }


        /// <summary>
        /// Loads the list for one document kind and writes its total to lblTop. Orders use the
        /// designer grid dgSiparis, the three invoice kinds share a grid that is rebuilt on every
        /// call, and collections show the tabbed panel1. A text that matches no case only moves the
        /// total labels.
        /// </summary>
        private void Islemler(string islemtipi)
        {
            // Re-entrancy guard; the flag is cleared once the switch below has finished.
            if (_islemlerCalisiyor)
                return;
            else
                _islemlerCalisiyor = true;

            // Keeps the TOPLAM caption and the total value just below the bottom edge of the list
            // grid.
            lblTop2.Top = dgSiparis.Top + dgSiparis.Height;
            lblTop.Top = lblTop2.Top;

            // Placeholder; each case replaces it with its own query result.
            System.Data.DataTable dtSiparisler = new System.Data.DataTable();
            switch (islemtipi)
            {
                case "Siparişler":
                    decimal siparisToplam = 0;
                    islem = islemtipi;
                    dgSiparis.BringToFront();
                    // Cancelled orders come back with their id negated, and the total loop,
                    // Renklendir and the edit handler all use that sign as the cancelled mark. The
                    // customer name gets the branch in brackets when a branch row joins. When none
                    // joins, the concatenation is NULL and COALESCE falls back to the plain name,
                    // so the result is either 'Cari A [Merkez]' or 'Cari A'. Newest orders come
                    // first.
                    dtSiparisler = tools.ExecuteTableCE("SELECT (CASE WHEN sipsat_aciklama='Sipariş İptal' THEN -sipsat_id ELSE sipsat_id END) AS sipsat_id,sipsat_tarih,(sipsat_seribelgeno+sipsat_belgeno) AS belgeno,sipsat_caritutar, COALESCE(cr_adi+' ['+cs_sube+']',cr_adi) AS cari_adi FROM tbcari INNER JOIN tbsipsat ON (sipsat_carino=cr_no) LEFT JOIN tbcarisube ON (sipsat_carino=cs_crno) AND sipsat_carisube=cs_id AND sipsat_caritutar<>0 ORDER BY sipsat_tarih DESC");

                    // Lets the window process pending messages after the query. A nested Islemler
                    // call can start here, and the guard flag blocks it.
                    System.Windows.Forms.Application.DoEvents();
                    // The table style fixes the grid's column order: id, date, document number,
                    // customer, amount. DocumentClicked reads column 0 as the id, column 1 as the
                    // timestamp and column 3 as the customer name, and SilSiparis reads column 1,
                    // so reordering these columns breaks those reads.
                    System.Windows.Forms.DataGridTableStyle ts3 = new System.Windows.Forms.DataGridTableStyle();
                    
                    // Signed id column; Renklendir checks its sign to highlight cancelled rows.
                    DataGridCustomColumns.DataGridCustomTextBoxColumn colId1 = new DataGridCustomColumns.DataGridCustomTextBoxColumn();
                    colId1.Owner = dgSiparis;
                    colId1.MappingName = dtSiparisler.Columns["sipsat_id"].ColumnName;
                    colId1.HeaderText = "S.No";
                    colId1.Width = 10;
                    colId1.Alignment = HorizontalAlignment.Right;
                    colId1.ReadOnly = true;
                    ts3.GridColumnStyles.Add(colId1);

                    DataGridCustomColumns.DataGridCustomTextBoxColumn colDate3 = new DataGridCustomColumns.DataGridCustomTextBoxColumn();
                    colDate3.Owner = dgSiparis;
                    colDate3.MappingName = dtSiparisler.Columns["sipsat_tarih"].ColumnName;
                    colDate3.HeaderText = "Sipariş Tarihi";
                    colDate3.Width = 100;
                    // Display format only. The grid indexer returns the underlying value, which
                    // DocumentClicked reformats to yyyy-MM-dd HH:mm:ss for the queries.
                    colDate3.Format = "dd.MM.yyyy HH:mm";
                    colDate3.Alignment = HorizontalAlignment.Left;
                    colDate3.ReadOnly = true;
                    ts3.GridColumnStyles.Add(colDate3);

                    DataGridCustomColumns.DataGridCustomTextBoxColumn colBelgeNo = new DataGridCustomColumns.DataGridCustomTextBoxColumn();
                    colBelgeNo.Owner = dgSiparis;
                    colBelgeNo.MappingName = dtSiparisler.Columns["belgeno"].ColumnName;
                    colBelgeNo.HeaderText = "Belge No";
                    colBelgeNo.Width = 60;
                    colBelgeNo.Alignment = HorizontalAlignment.Left;
                    colBelgeNo.ReadOnly = true;
                    ts3.GridColumnStyles.Add(colBelgeNo);

                    DataGridCustomColumns.DataGridCustomTextBoxColumn colCari3 = new DataGridCustomColumns.DataGridCustomTextBoxColumn();
                    colCari3.Owner = dgSiparis;
                    colCari3.MappingName = dtSiparisler.Columns["cari_adi"].ColumnName;
                    colCari3.HeaderText = "Cari Adı";
                    colCari3.Width = 180;
                    colCari3.Alignment = HorizontalAlignment.Left;
                    colCari3.ReadOnly = true;
                    ts3.GridColumnStyles.Add(colCari3);

                    DataGridCustomColumns.DataGridCustomTextBoxColumn colTutar3 = new DataGridCustomColumns.DataGridCustomTextBoxColumn();
                    colTutar3.Owner = dgSiparis;
                    colTutar3.MappingName = dtSiparisler.Columns["sipsat_caritutar"].ColumnName;
                    colTutar3.HeaderText = "Tutar";
                    colTutar3.Width = 80;
                    colTutar3.Format = "N2";
                    colTutar3.Alignment = HorizontalAlignment.Right;
                    colTutar3.ReadOnly = true;
                    ts3.GridColumnStyles.Add(colTutar3);

                    // The old style is removed first. The new style applies only once its
                    // MappingName equals the bound table's name, which is set right after.
                    dgSiparis.TableStyles.Clear();
                    dgSiparis.TableStyles.Add(ts3);
                    ts3.MappingName = dtSiparisler.TableName;
                    
                    // An exception while binding is swallowed, and the total and highlighting
                    // below still run on the table.
                    try
                    {
                        dgSiparis.DataSource = dtSiparisler;
                    }
                    catch { }

                    // Only rows with a positive id count, so cancelled orders stay out of the
                    // total. Ids 1, -2 and 3 with amounts 100, 50 and 25 give 125.00.
                    if (dtSiparisler.Rows.Count > 0)
                    {
                        for (int i = 0; i < dtSiparisler.Rows.Count; i++)
                        {
                            if (Convert.ToInt32(dtSiparisler.Rows[i]["sipsat_id"]) > 0)
                                siparisToplam += Convert.ToDecimal(dtSiparisler.Rows[i]["sipsat_caritutar"]);
                        }
                        lblTop.Text = siparisToplam.ToString("0.00");
                    }
                    else
                    {
                        lblTop.Text = "0.00";
                    }
                    // Highlighting runs after binding because it reads the values shown in the
                    // grid.
                    Renklendir(dgSiparis, dtSiparisler);
                    break;
                // The three invoice kinds share one path and one grid layout; only the query and
                // two column headers differ.
                case "Satışlar":
                case "Alış":
                case "Satıştan İade":
                    islem = islemtipi;
                    // A new grid is made on every call and placed over dgSiparis with the same
                    // bounds, then brought to the front.
                    dgSatis = new DataGrid();
                    // Bound from the start, like dgSiparis in Load: an unbound grid fails when it
                    // loses the focus, and with no rows nothing below binds it.
                    dgSatis.DataSource = new System.Data.DataTable();
                    decimal toplam = 0;
                    this.Controls.Add(dgSatis);
                    dgSatis.BackgroundColor = System.Drawing.Color.FromArgb(128, 128, 128);
                    dgSatis.Location = new System.Drawing.Point(0, 54);
                    dgSatis.Name = "dgSatis";
                    dgSatis.Size = new System.Drawing.Size(240, 163);
                    dgSatis.TabIndex = 10;
                    dgSatis.BackgroundColor = Color.White;
                    // Row selection in this grid feeds the same shared state as dgSiparis, through
                    // DocumentClicked.
                    dgSatis.CurrentCellChanged += new System.EventHandler(dgSatis_CurrentCellChanged);
                    dgSatis.Top = dgSiparis.Top;
                    dgSatis.Left = dgSiparis.Left;
                    dgSatis.Width = dgSiparis.Width;
                    dgSatis.Height = dgSiparis.Height;
                    // Nothing is hidden here; grids are only sent to the back or brought to the
                    // front, which also covers panel1 if collections were shown before.
                    dgSiparis.SendToBack();
                    dgSatis.BringToFront();

                    if (islemtipi == "Satışlar")
                    {
                        // Sales invoices, with the same signed-id and branch-name rules as the
                        // orders query.
                        dtSiparisler = tools.ExecuteTableCE("SELECT (CASE WHEN st_aciklama='Fatura İptal' THEN -st_id ELSE st_id END) AS st_id,st_tarih,st_caritutar, COALESCE(cr_adi+' ['+cs_sube+']',cr_adi) AS cari_adi,(st_seribelgeno+st_belgeno) AS belgeno FROM tbcari INNER JOIN tbsatis2008 ON (st_carino=cr_no) LEFT JOIN tbcarisube ON (st_carino=cs_crno) AND st_carisube=cs_id AND st_caritutar<>0 ORDER BY st_tarih DESC");
                        // RaporSatislar writes the rate-converted total of all sales to both
                        // lblToplam and lblTop. Both branches below then overwrite lblTop with the
                        // list total, so only lblToplam keeps RaporSatislar's figure.
                        RaporSatislar();
                    }
                    else if (islemtipi == "Alış")
                        dtSiparisler = tools.ExecuteTableCE("SELECT (CASE WHEN st_aciklama='Fatura İptal' THEN -st_id ELSE st_id END) AS st_id,st_tarih,st_caritutar, COALESCE(cr_adi+' ['+cs_sube+']',cr_adi) AS cari_adi,(st_seribelgeno+st_belgeno) AS belgeno FROM tbcari INNER JOIN tbalis2008 ON (cr_no=st_carino AND st_belgeturu='PDA ALIŞ FATURASI') LEFT JOIN tbcarisube ON (st_carino=cs_crno) AND st_carisube=cs_id AND st_caritutar<>0 ORDER BY st_tarih DESC");
                    else
                        dtSiparisler = tools.ExecuteTableCE("SELECT (CASE WHEN st_aciklama='Fatura İptal' THEN -st_id ELSE st_id END) AS st_id,st_tarih,st_caritutar, COALESCE(cr_adi+' ['+cs_sube+']',cr_adi) AS cari_adi,(st_seribelgeno+st_belgeno) AS belgeno FROM tbcari INNER JOIN tbalis2008 ON (cr_no=st_carino AND st_belgeturu='PDA SATIŞTAN İADE') LEFT JOIN tbcarisube ON (st_carino=cs_crno) AND st_carisube=cs_id AND st_caritutar<>0 ORDER BY st_tarih DESC");

                    // Same message pump as in the orders case, also covered by the guard flag.
                    System.Windows.Forms.Application.DoEvents();
                    // With no rows the grid keeps the empty table and gets no table style, so it
                    // keeps its blank default look.
                    if (dtSiparisler.Rows.Count > 0)
                    {
                        System.Windows.Forms.DataGridTableStyle ts = new System.Windows.Forms.DataGridTableStyle();
                        
                        // Unlike the other columns, this one is a plain DataGridTextBoxColumn and
                        // is not set read-only. It still sits at index 0, where the signed id is
                        // read.
                        System.Windows.Forms.DataGridTextBoxColumn colId = new System.Windows.Forms.DataGridTextBoxColumn();
                        colId.MappingName = dtSiparisler.Columns["st_id"].ColumnName;
                        if (islemtipi == "Satışlar")
                            colId.HeaderText = "S.No";
                        else
                            colId.HeaderText = "A.No";
                        colId.Width = 20;
                        ts.GridColumnStyles.Add(colId);

                        DataGridCustomColumns.DataGridCustomTextBoxColumn colDate = new DataGridCustomColumns.DataGridCustomTextBoxColumn();
                        colDate.Owner = dgSatis;
                        colDate.MappingName = dtSiparisler.Columns["st_tarih"].ColumnName;
                        if (islemtipi == "Satışlar")
                            colDate.HeaderText = "Satış Tarihi";
                        else
                            colDate.HeaderText = "Alış Tarihi";
                        colDate.Width = 100;
                        colDate.Format = "dd.MM.yyyy HH:mm";
                        colDate.Alignment = HorizontalAlignment.Left;
                        colDate.ReadOnly = true;
                        ts.GridColumnStyles.Add(colDate);

                        DataGridCustomColumns.DataGridCustomTextBoxColumn colBNo = new DataGridCustomColumns.DataGridCustomTextBoxColumn();
                        colBNo.Owner = dgSatis;
                        colBNo.MappingName = dtSiparisler.Columns["belgeno"].ColumnName;
                        colBNo.HeaderText = "Belge No";
                        colBNo.Width = 60;
                        colBNo.Format = "N2";
                        colBNo.Alignment = HorizontalAlignment.Left;
                        colBNo.ReadOnly = true;
                        ts.GridColumnStyles.Add(colBNo);

                        DataGridCustomColumns.DataGridCustomTextBoxColumn colCari = new DataGridCustomColumns.DataGridCustomTextBoxColumn();
                        colCari.Owner = dgSatis;
                        colCari.MappingName = dtSiparisler.Columns["cari_adi"].ColumnName;
                        colCari.HeaderText = "Cari Adı";
                        colCari.Width = 180;
                        colCari.Alignment = HorizontalAlignment.Left;
                        colCari.ReadOnly = true;
                        ts.GridColumnStyles.Add(colCari);

                        DataGridCustomColumns.DataGridCustomTextBoxColumn colTutar = new DataGridCustomColumns.DataGridCustomTextBoxColumn();
                        colTutar.Owner = dgSatis;
                        colTutar.MappingName = dtSiparisler.Columns["st_caritutar"].ColumnName;
                        colTutar.HeaderText = "Tutar";
                        colTutar.Width = 80;
                        colTutar.Format = "N2";
                        colTutar.Alignment = HorizontalAlignment.Right;
                        colTutar.ReadOnly = true;
                        ts.GridColumnStyles.Add(colTutar);

                        dgSatis.TableStyles.Clear();
                        dgSatis.TableStyles.Add(ts);
                        ts.MappingName = dtSiparisler.TableName;

                        dgSatis.DataSource = dtSiparisler;

                        // Same rule as for orders: positive ids only, so cancelled invoices are
                        // left out.
                        for (int i = 0; i < dtSiparisler.Rows.Count; i++)
                        {
                            if (Convert.ToInt32(dtSiparisler.Rows[i]["st_id"]) > 0)
                                toplam += Convert.ToDecimal(dtSiparisler.Rows[i]["st_caritutar"]);                            
                        }
                        lblTop.Text = toplam.ToString("0.00");
                    }
                    else
                    {
                        lblTop.Text = "0.00";
                    }
                    // Highlights cancelled invoices; with no rows the loop inside does nothing.
                    Renklendir(dgSatis, dtSiparisler);
                    break;
                case "Tahsilatlar":
                    islem = islemtipi;
                    // Collections use the tabbed panel instead of a document grid. The Nakit
                    // list is loaded here, because selecting an already selected tab raises no
                    // SelectedIndexChanged; the other tabs load when they are selected.
                    panel1.Visible = true;
                    panel1.BringToFront();
                    // Viewing has no collection path, so its menu item is turned off here. The
                    // combo-box handler turns it off as well and also disables cancelling.
                    menuItem2.Enabled = false;

                    tabControl1.SelectedIndex = 0;
                    RaporNakit();
                    // The panel and the tab control take the grid's position and size, so the
                    // layout matches the document lists.
                    panel1.Top = dgSiparis.Top;
                    panel1.Height = dgSiparis.Height;
                    tabControl1.Width = dgSiparis.Width;
                    tabControl1.Height = dgSiparis.Height;
                    break;
            }
            _islemlerCalisiyor = false;
        }

        /// <summary>
        /// Highlights cancelled rows, which are the rows with a negative value in column 0. Rows
        /// are walked from last to first, and each cancelled one is made current and selected. The
        /// grid's selection colours are set to white on a muted red. A cell that is not a number,
        /// or a row the grid does not have, throws and is skipped.
        /// </summary>
        private void Renklendir(System.Windows.Forms.DataGrid _dataGrid, System.Data.DataTable dt)
        {
            for (int i = dt.Rows.Count - 1; i >= 0; i--)
            {
                try
                {
                    if (Convert.ToInt32(_dataGrid[i, 0].ToString()) < 0)
                    {
                        // Making a row current moves the current cell, which raises
                        // CurrentCellChanged and so runs DocumentClicked on the document grids.
                        // After the loop, the shared selection state points at the cancelled row
                        // nearest the top.
                        _dataGrid.CurrentRowIndex = i;
                        _dataGrid.Select(i);
                        _dataGrid.SelectionForeColor = System.Drawing.Color.White;
                        _dataGrid.SelectionBackColor = System.Drawing.Color.FromArgb(204, 119, 119);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Runs when the form opens. It resets the shared customer information, builds dtSipSat's
        /// columns, binds an empty table to dgSiparis and fills the two header totals.
        /// </summary>
        private void frmBelgeler_Load(object sender, System.EventArgs e)
        {
            tools.CariBilgileriSifirla();
            panel1.Visible = false;
            // The column names are the keys BelgeGuncelleVeyaGoruntule writes to. Each Add(name)
            // creates a string column.
            dtSipSat = new System.Data.DataTable();
            dtSipSat.Columns.Add("UrunKodu");
            dtSipSat.Columns.Add("UrunAdi");
            dtSipSat.Columns.Add("UrunMiktari");
            dtSipSat.Columns.Add("UrunBirim");
            dtSipSat.Columns.Add("UrunKdv");
            dtSipSat.Columns.Add("BirimFiyati");
            dtSipSat.Columns.Add("UrunTutari");
            dtSipSat.Columns.Add("iskonto");
            dtSipSat.Columns.Add("UrunNo");
            dtSipSat.Columns.Add("iskonto2");
            dtSipSat.Columns.Add("iskonto3");
            dtSipSat.Columns.Add("iskonto4");
            dtSipSat.Columns.Add("UrunSira");
            dtSipSat.Columns.Add("Maliyet");
            dtSipSat.Columns.Add("ParaBirimi");
            datesip = "";
            // The first grid holds the focus when the form opens; unbound, it fails when it loses it.
            dgSiparis.DataSource = new System.Data.DataTable();
            // Both totals use COALESCE, so an empty table gives 0 instead of NULL. Neither query
            // has a date filter: lblCiro sums every cash-box amount times its rate, and lblSatis
            // sums every sales invoice's customer amount times its rate.
            lblCiro.Text = Convert.ToDecimal(tools.ExecuteScalarCE("SELECT COALESCE(SUM(ka_miktar*ka_kur),0) FROM tbkasa2008")).ToString("0.00");
            lblSatis.Text = Convert.ToDecimal(tools.ExecuteScalarCE("SELECT COALESCE(SUM(st_caritutar * st_carikur),0) FROM tbsatis2008")).ToString("0.00");
            // With UsingCE set, every top-level control moves down 25 pixels. Controls inside
            // panels keep their position relative to their panel.
            if (DataAccessLayer.Diger.UsingCE)
            {
                foreach (Control c in this.Controls)
                    c.Top = c.Top + 25;
            }
        }


        /// <summary>
        /// Changing the kind forgets the selected id, re-enables the main menu (the summary report
        /// disables it) and reloads the list. It then turns off viewing and cancelling for
        /// collections.
        /// </summary>
        private void cbBelgeTuru_SelectedValueChanged(object sender, System.EventArgs e)
        {
            islemno = 0;
            menuItem1.Enabled = true;
            Islemler(cbBelgeTuru.Text);
            menuItem2.Enabled = (cbBelgeTuru.Text != "Tahsilatlar");
            mniBelgeyiIptalEt.Enabled = menuItem2.Enabled;
        }

        /// <summary>
        /// Opens the selected document, for editing when _guncelle is true and for viewing
        /// otherwise. It reloads the customer row, reads the header and lines with one joined
        /// query, copies the lines into dtSipSat and the header values into DataAccessLayer.Belge,
        /// then shows the next form and closes this one. The caller must set
        /// DataAccessLayer.Belge.BelgeTipNo first, and islemno and datesip must hold the selected
        /// row.
        /// </summary>
        private void BelgeGuncelleVeyaGoruntule(bool _guncelle)
        {
            DataAccessLayer.Belge.Guncelle = _guncelle;
            DataAccessLayer.Belge.Goruntule = !_guncelle;
            dtSipSat.Clear();
            string belgeturu = "";
            // carisube_id is saved first because the reload below replaces the whole customer row,
            // and that query returns an empty value for it.
            string carisube = Convert.ToString(DataAccessLayer.Cari.GerekliBilgiler["carisube_id"]);
            try
            {
                // Finds the customer by the name DocumentClicked stored, with single quotes
                // doubled for the SQL literal. With no row selected, or no customer of that name,
                // indexing [0] throws and the user is asked to pick a document.
                DataAccessLayer.Cari.GerekliBilgiler = tools.ExecuteCE("SELECT cr_adi,cr_kod,cr_no,cr_iskonto,cr_doviz,cr_risklimiti,cr_opsiyon, '' AS carisube_id, cr_sube FROM tbcari WHERE cr_adi='" + Convert.ToString(DataAccessLayer.Cari.GerekliBilgiler["cr_adi"]).Replace("'", "''") + "'")[0];
            }
            catch
            {
                MessageBox.Show("Lütfen bir belge seçin.", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                return;
            }

            // Puts the saved branch id back into the freshly loaded row.
            DataAccessLayer.Cari.GerekliBilgiler["carisube_id"] = carisube; carisube = "";

            // Column prefixes and table names for the header and line tables, chosen by document
            // type below. The SQL is assembled from them so that all four types share one query.
            string onEk = "";
            string urunOnEk = "";
            string tabloAdiBelgeler = "";
            string tabloAdiSepet = "";
            // By default this is the real column. Orders replace it with a constant blank column
            // named sipsat_gonderim, so the later read of onEk + 'gonderim' finds a column for
            // every type. For orders its first character is then a space, so OdemeKapali comes out
            // false.
            string gonderimAlani = "st_gonderim";
            string satisAlis = "satis";
            switch (DataAccessLayer.Belge.BelgeTipNo)
            {
                case 1:
                    belgeturu = "PDA SATIŞ FATURASI";
                    onEk = "st_";
                    urunOnEk = "sp_";
                    tabloAdiBelgeler = "tbsatis2008";
                    tabloAdiSepet = "tbsepet2008";
                    break;
                case 2:
                    belgeturu = "PDA SATIŞ SİPARİŞİ";
                    onEk = "sipsat_";
                    urunOnEk = "sipsatsp_";
                    tabloAdiBelgeler = "tbsipsat";
                    tabloAdiSepet = "tbsipsatsepet";
                    gonderimAlani = "' ' AS sipsat_gonderim";
                    break;
                case 3:
                    belgeturu = "PDA ALIŞ FATURASI";
                    onEk = "st_";
                    urunOnEk = "sp_";
                    tabloAdiBelgeler = "tbalis2008";
                    tabloAdiSepet = "tbasepet2008";
                    satisAlis = "alis";
                    break;
                case 4:
                    belgeturu = "PDA SATIŞTAN İADE";
                    onEk = "st_";
                    urunOnEk = "sp_";
                    tabloAdiBelgeler = "tbalis2008";
                    tabloAdiSepet = "tbasepet2008";
                    satisAlis = "alis";
                    break;
            }

            // The header and line tables are joined on the line table's back-reference, built as
            // line prefix + satis or alis + 'no': sp_satisno for type 1, sipsatsp_satisno for type
            // 2 and sp_alisno for types 3 and 4. The header must also match islemno, the customer
            // number just reloaded and the type's belgeturu. A negative islemno from a cancelled
            // row therefore matches no header and ends in the 'lines not found' message.
            System.Data.DataRowCollection drc = tools.ExecuteCE(
                "SELECT " + urunOnEk + "urunkod, " +
                            urunOnEk + "urunadi, " +
                            urunOnEk + "adet, " +
                            urunOnEk + "birim, " +
                            urunOnEk + "kdv, " +
                            urunOnEk + "fiyat, " +
                            urunOnEk + "tutar, " +
                            urunOnEk + "urunno, " +
                            onEk + "id, " +
                            urunOnEk + "iskonto, " +
                            urunOnEk + "iskonto2, " +
                            urunOnEk + "iskonto3, " +
                            urunOnEk + "iskonto4, " +
                            urunOnEk + "urunsira, " +
                            onEk + "belgeturu, " +
                            onEk + "seribelgeno, " +
                            onEk + "belgeno, " +
                            urunOnEk + "maliyet, " +
                            onEk + "aciklama, " +
                            urunOnEk + "urunparabirimi, " +
                            onEk + "odeme, " +
                            gonderimAlani + ", " +
                            onEk + "tarih, " +
                            onEk + "muhonay, " +
                            onEk + "carisube" +
                " FROM " + tabloAdiBelgeler + ", " + tabloAdiSepet +
                " WHERE " + tabloAdiBelgeler + "." + onEk + "id='" + islemno + "' " +
                "AND " + tabloAdiBelgeler + "." + onEk + "id=" + tabloAdiSepet + "." +
                urunOnEk + satisAlis + "no " +
                "AND " + tabloAdiBelgeler + "." + onEk + "carino='" + DataAccessLayer.Cari.GerekliBilgiler["cr_no"] + "' " +
                "AND " + onEk + "belgeturu='" + belgeturu + "'");
            // Header values are read from the first joined row, since every row repeats them. A
            // document with no lines yields no rows, and is refused.
            if (drc.Count == 0)
            {
                MessageBox.Show("Belgenin ürün kalemleri bulunamadı.", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                return;
            }
            // Header values come from the first row; the id is kept as a string in EskiBelgeID.
            DataAccessLayer.Belge.EskiBelgeID = Convert.ToString(drc[0][onEk + "id"]);
            DataAccessLayer.Belge.OdemeSekli = Convert.ToInt16(drc[0][onEk + "odeme"]);

            DataAccessLayer.Belge.BelgeSeriNo = Convert.ToString(drc[0][onEk + "seribelgeno"]);
            DataAccessLayer.Belge.BelgeNo = Convert.ToString(drc[0][onEk + "belgeno"]);
            // Each flag is true only when the stored text starts with 'E'.
            DataAccessLayer.Belge.OdemeKapali = (Convert.ToString(drc[0][onEk + "gonderim"]).Substring(0, 1) == "E");
            DataAccessLayer.Belge.Muhasebelestir = (Convert.ToString(drc[0][onEk + "muhonay"]).Substring(0, 1) == "E");
            // The document date comes from the selected row's timestamp, not from the query. The
            // query's date goes to FaturaBasimTarihi in display format.
            DataAccessLayer.Belge.BelgeTarihi = datesip;
            DataAccessLayer.Belge.FaturaAciklamasi = Convert.ToString(drc[0][onEk + "aciklama"]);
            DataAccessLayer.Belge.FaturaBasimTarihi = Convert.ToDateTime(drc[0][onEk + "tarih"]).ToString("dd.MM.yyyy HH:mm");
            System.Data.DataRow Row;
            // One dtSipSat row is added per line item. Discounts and the line sequence pass
            // through Convert.ToInt16 and the cost through Convert.ToDecimal, but all of them land
            // in string columns.
            foreach (System.Data.DataRow drRow in drc)
            {
                Row = dtSipSat.NewRow();
                Row["UrunKodu"] = Convert.ToString(drRow[urunOnEk + "urunkod"]);
                Row["UrunAdi"] = Convert.ToString(drRow[urunOnEk + "urunadi"]);
                Row["UrunMiktari"] = drRow[urunOnEk + "adet"];
                Row["UrunBirim"] = Convert.ToString(drRow[urunOnEk + "birim"]);
                Row["UrunKdv"] = drRow[urunOnEk + "kdv"];
                Row["BirimFiyati"] = drRow[urunOnEk + "fiyat"];
                Row["UrunTutari"] = drRow[urunOnEk + "tutar"];
                Row["UrunNo"] = drRow[urunOnEk + "urunno"];

                Row["iskonto"] = Convert.ToInt16(drRow[urunOnEk + "iskonto"]);
                Row["iskonto2"] = Convert.ToInt16(drRow[urunOnEk + "iskonto2"]);
                Row["iskonto3"] = Convert.ToInt16(drRow[urunOnEk + "iskonto3"]);
                Row["iskonto4"] = Convert.ToInt16(drRow[urunOnEk + "iskonto4"]);
                Row["UrunSira"] = Convert.ToInt16(drRow[urunOnEk + "urunsira"]);
                Row["Maliyet"] = Convert.ToDecimal(drRow[urunOnEk + "maliyet"]);
                Row["ParaBirimi"] = drRow[urunOnEk + "urunparabirimi"];

                dtSipSat.Rows.Add(Row);
            }
            Row = null;

            // Edit mode shows frmHareketBaslangic and view mode shows frmHareketKaydet. Each
            // form's static instance is tried first; if touching it throws, for example because
            // the field is null, a new instance is created. Errors from that second attempt are
            // swallowed too.
            try
            {
                if (DataAccessLayer.Belge.Guncelle)
                {
                    frmHareketBaslangic.frmHarektBaslangic.TopMost = true;
                    frmHareketBaslangic.frmHarektBaslangic.Show();
                }
                else
                {
                    frmHareketKaydet.frmSiparisKaydt.TopMost = true;
                    frmHareketKaydet.frmSiparisKaydt.Show();
                }
            }
            catch
            {
                try
                {
                    if (DataAccessLayer.Belge.Guncelle)
                    {
                        frmHareketBaslangic frh = new frmHareketBaslangic();
                        frh.TopMost = true;
                        frh.Show();
                    }
                    else
                    {
                        frmHareketKaydet fhk = new frmHareketKaydet();
                        fhk.TopMost = true;
                        fhk.Show();
                    }
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                }
                catch { }
            }
            // The form closes even when neither form could be shown. GC.Collect then asks the
            // runtime to collect right away.
            this.Close();
            System.GC.Collect();
        }

        /// <summary>
        /// Maps the listed kind to the operation letter and document type number that
        /// BelgeGuncelleVeyaGoruntule uses: orders S/2, sales F/1, purchases A/3, returns I/4.
        /// </summary>
        private void mniBelgeyiGoruntule_Click(object sender, System.EventArgs e)
        {
            DataAccessLayer.Belge.Goruntule = true;
            DataAccessLayer.Belge.Guncelle = false;

            // Collections have no case; Islemler and the combo-box handler disable the view item
            // for them.
            switch (islem)
            {
                case "Siparişler":
                    DataAccessLayer.Diger.YapilanIslem = "S";
                    DataAccessLayer.Belge.BelgeTipNo = 2;
                    break;
                case "Satışlar":
                    DataAccessLayer.Diger.YapilanIslem = "F";
                    DataAccessLayer.Belge.BelgeTipNo = 1;
                    break;
                case "Alış":
                    DataAccessLayer.Diger.YapilanIslem = "A";
                    DataAccessLayer.Belge.BelgeTipNo = 3;
                    break;
                case "Satıştan İade":
                    DataAccessLayer.Diger.YapilanIslem = "I";
                    DataAccessLayer.Belge.BelgeTipNo = 4;
                    break;
            }

            BelgeGuncelleVeyaGoruntule(false);
        }

        /// <summary>
        /// Opens the selected document for editing after a permission check. Each kind needs its
        /// flag in the Yetkiler string to equal '1', and purchases and returns share flag 242.
        /// Collections skip the check and go to TahsilatGuncelle with the tab last touched.
        /// </summary>
        private void mniBelgedeDegisiklik_Click(object sender, System.EventArgs e)
        {
            // A negative id comes from a cancelled row, and cancelled documents can't be edited.
            if (islemno < 0)
            {
                MessageBox.Show("İptal edilmiş belgede değişiklik yapamazsınız.", "Hata!", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                return;
            }

            DataAccessLayer.Belge.Goruntule = false;
            DataAccessLayer.Belge.Guncelle = true;
            switch (islem)
            {
                case "Siparişler":
                    if (DataAccessLayer.Diger.Yetkiler[286].ToString() == "1")
                    {
                        DataAccessLayer.Belge.BelgeTipNo = 2;
                        BelgeGuncelleVeyaGoruntule(true);
                    }
                    else
                        MessageBox.Show("Bu işlem için yetkiniz yok.", "Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                    break;
                case "Satışlar":
                    if (DataAccessLayer.Diger.Yetkiler[251].ToString() == "1")
                    {
                        DataAccessLayer.Belge.BelgeTipNo = 1;
                        BelgeGuncelleVeyaGoruntule(true);
                    }
                    else
                        MessageBox.Show("Bu işlem için yetkiniz yok.", "Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                    break;
                case "Alış":
                    if (DataAccessLayer.Diger.Yetkiler[242].ToString() == "1")
                    {
                        DataAccessLayer.Belge.BelgeTipNo = 3;
                        BelgeGuncelleVeyaGoruntule(true);
                    }
                    else
                        MessageBox.Show("Bu işlem için yetkiniz yok", "Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                    break;
                case "Satıştan İade":
                    if (DataAccessLayer.Diger.Yetkiler[242].ToString() == "1")
                    {
                        DataAccessLayer.Belge.BelgeTipNo = 4;
                        BelgeGuncelleVeyaGoruntule(true);
                    }
                    else
                        MessageBox.Show("Bu işlem için yetkiniz yok", "Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                    break;
                case "Tahsilatlar":
                    TahsilatGuncelle(tabpage);
                    break;
            }
        }

        /// <summary>
        /// Deletes the order in the selected dgSiparis row. The order is found by its exact
        /// timestamp from column 1, and its id and customer number drive the deletes of the header,
        /// its lines in tbsipsatsepet and the customer's 'S' rows in tbcariislem. Any exception
        /// along the way ends in the 'select a record' message.
        /// </summary>
        private void SilSiparis()
        {
            try
            {
                datesip = string.Format("{0:yyyy-MM-dd HH:mm:ss}", this.dgSiparis[this.dgSiparis.CurrentCell.RowNumber, 1]);
                string siparisno = tools.ExecuteScalarCE("SELECT sipsat_id FROM tbsipsat WHERE sipsat_tarih='" + datesip + "'");
                string carino = tools.ExecuteScalarCE("SELECT sipsat_carino FROM tbsipsat WHERE sipsat_tarih='" + datesip + "'");
                tools.ExecuteNonQueryCE("DELETE FROM tbsipsat WHERE sipsat_id='" + siparisno + "'");
                tools.ExecuteNonQueryCE("DELETE FROM tbsipsatsepet WHERE sipsatsp_satisno='" + siparisno + "'");
                // This delete matches on the operation letter 'S' and the customer number only.
                tools.ExecuteNonQueryCE("DELETE FROM tbcariislem WHERE ci_islem = 'S' AND ci_crno=" + carino);
                Islemler("Siparişler");
            }
            catch
            {
                MessageBox.Show("Lütfen bir kayıt seçiniz.", "Dikkat!", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }
        }

        /// <summary>
        /// Deletes the sales invoice in the selected row and undoes what it booked: customer
        /// balance, debt row, stock quantities and any linked cash collection. It then deletes the
        /// invoice, its lines and the customer's 'F' activity rows, writes a log entry and reloads
        /// the list. Each step is a separate statement.
        /// </summary>
        private void SilSatis()
        {
            try
            {
                // Column 1 of the shared invoice grid holds the date. With no current cell, the
                // message is shown and nothing is changed.
                datesip = string.Format("{0:yyyy-MM-dd HH:mm:ss}", this.dgSatis[this.dgSatis.CurrentCell.RowNumber, 1]);
            }
            catch
            {
                MessageBox.Show("Lütfen bir kayıt seçiniz.", "Dikkat!", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }
            System.Data.DataRow dr = tools.ExecuteCE("SELECT st_id, st_carino, st_tutar, st_gonderim FROM tbsatis2008 WHERE st_tarih='" + datesip + "'")[0];
            var satisno = Convert.ToInt32(dr["st_id"]);
            var tutar = Convert.ToDecimal(dr["st_tutar"]);
            var cariNo = Convert.ToInt16(dr["st_carino"]);

            // The balance is raised by the invoice total only when st_gonderim is 'H', compared
            // after ToUpper so case does not matter.
            if (Convert.ToString(dr["st_gonderim"]).ToUpper() == "H")
                tools.ExecuteNonQueryCE("UPDATE tbbakiye SET bk_bakiye=bk_bakiye + " + tutar + " WHERE bk_carino='" + cariNo + "'");

            // Removes the debt row booked for this invoice, matched by its sale number.
            tools.ExecuteNonQueryCE("DELETE FROM tbborc2008 WHERE bc_izahat='Satış Fatura' AND bc_satisno='" + satisno + "'");

            // Each stock movement booked under this invoice gives its quantity back, so a movement
            // of 3 units for product 17 raises that product's stok_miktar by 3. The movements are
            // read before they are deleted because the updates need their quantities.
            var stokHareketleri = tools.ExecuteCE("SELECT so_urno, so_adet FROM tbstok2008 WHERE so_islemno='" + satisno + "' AND so_islemyeri='FATURA'");
            for (var index = 0; index < stokHareketleri.Count; index++)
            {
                tools.ExecuteNonQueryCE("UPDATE tbstokmiktar SET stok_miktar=stok_miktar + " + stokHareketleri[index]["so_adet"] + " WHERE stok_urunno='" + stokHareketleri[index]["so_urno"] + "'");
            }

            tools.ExecuteNonQueryCE("DELETE FROM tbstok2008 WHERE so_islemno='" + satisno + "' AND so_islemyeri='FATURA'");
            // '0' means no linked cash collection; if the lookup throws, the catch keeps it.
            var nkno = "0";
            try
            {
                nkno = tools.ExecuteScalarCE("SELECT nk_no FROM tbnakit2008 WHERE nk_satisno=" + satisno + " AND nk_izahat='Satış Nakit Tahsilat'");
            }
            catch { }

            // The payment and cash-box rows are matched on the cash record's number nkno, not on
            // the invoice id.
            if (nkno != "0")
            {
                tools.ExecuteNonQueryCE("DELETE FROM tbnakit2008 WHERE nk_izahat='Satış Nakit Tahsilat' AND nk_no='" + nkno + "'");
                tools.ExecuteNonQueryCE("DELETE FROM tbodeme2008 WHERE od_izahat='Satış Nakit Tahsilat' AND od_satisno='" + nkno + "'");
                tools.ExecuteNonQueryCE("DELETE FROM tbkasa2008 WHERE ka_islemad='Satış Nakit Tahsilat' AND ka_stno='" + nkno + "'");
            }

            tools.ExecuteNonQueryCE("DELETE FROM tbsatis2008 WHERE st_id='" + satisno + "'");
            tools.ExecuteNonQueryCE("DELETE FROM tbsepet2008 WHERE sp_satisno='" + satisno + "'");
            tools.ExecuteNonQueryCE("DELETE FROM tbcariislem WHERE ci_islem = 'F' AND ci_crno='" + cariNo + "'");
            // The log text uses the selected timestamp and the customer's code, and both are read
            // before the list reloads.
            tools.LogaYaz(DateTime.Now.ToString(), "Satış Fatura Silme", Convert.ToDateTime(datesip).ToString("dd.MM.yy HH:mm:ss") + " tarihli, cari kodu " + tools.ExecuteScalarCE("SELECT cr_kod FROM tbcari WHERE cr_no='" + cariNo + "'") + " olan müşteriye düzenlenen satış faturası silindi.");
            // datesip is cleared after the reload, which also drops anything the reload's
            // selection changes wrote to it.
            Islemler("Satışlar");
            datesip = "";
        }

        /// <summary>
        /// Deletes a purchase invoice or sales return, whichever islem names, with the same steps
        /// as SilSatis and the signs reversed. The customer's balance goes down by st_tutar with no
        /// st_gonderim test, and stock goes down by each movement's quantity. There is no
        /// cash-collection step; payment rows labelled 'Alış Fatura' are removed instead.
        /// </summary>
        private void SilAlis()
        {
            try
            {
                datesip = string.Format("{0:yyyy-MM-dd HH:mm:ss}", this.dgSatis[this.dgSatis.CurrentCell.RowNumber, 1]);
            }
            catch
            {
                MessageBox.Show("Lütfen bir kayıt seçiniz.", "Dikkat!", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }
            System.Data.DataRow dr = tools.ExecuteCE("SELECT st_id, st_carino, st_tutar, st_gonderim FROM tbalis2008 WHERE st_tarih='" + datesip + "'")[0];
            var satisno = Convert.ToString(dr["st_id"]);
            var tutar = Convert.ToDecimal(dr["st_tutar"]);
            var cariNo = Convert.ToInt16(dr["st_carino"]);

            tools.ExecuteNonQueryCE("UPDATE tbbakiye SET bk_bakiye=bk_bakiye - " + tutar + " WHERE bk_carino='" + cariNo + "'");

            tools.ExecuteNonQueryCE("DELETE FROM tbodeme2008 WHERE od_izahat='Alış Fatura' AND od_satisno='" + satisno + "'");

            // A movement of 5 units for product 9 lowers that product's stok_miktar by 5. The
            // movements are read before they are deleted.
            var stokHareketleri = tools.ExecuteCE("SELECT so_urno, so_adet FROM tbstok2008 WHERE so_islemno=" + satisno + " AND so_islemyeri='ALIS'");
            for (var index = 0; index < stokHareketleri.Count; index++)
            {
                tools.ExecuteNonQueryCE("UPDATE tbstokmiktar SET stok_miktar=stok_miktar - " + stokHareketleri[index]["so_adet"] + " WHERE stok_urunno='" + stokHareketleri[index]["so_urno"] + "'");
            }

            tools.ExecuteNonQueryCE("DELETE FROM tbstok2008 WHERE so_islemno=" + satisno + " AND so_islemyeri='ALIS'");
            tools.ExecuteNonQueryCE("DELETE FROM tbalis2008 WHERE st_id=" + satisno);
            tools.ExecuteNonQueryCE("DELETE FROM tbasepet2008 WHERE sp_alisno=" + satisno);
            tools.LogaYaz(DateTime.Now.ToString(), islem + " Silme", Convert.ToDateTime(datesip).ToString("dd.MM.yy HH:mm:ss") + " tarihli, cari kodu " + tools.ExecuteScalarCE("SELECT cr_kod FROM tbcari WHERE cr_no='" + cariNo + "'") + " olan müşteriye düzenlenen " + islem + " faturası silindi.");
            // The activity letter and the list to reload follow the listed kind: 'A' for
            // purchases, 'I' for returns.
            if (islem == "Alış")
            {
                tools.ExecuteNonQueryCE("DELETE FROM tbcariislem WHERE ci_islem = 'A' AND ci_crno='" + cariNo + "'");
                Islemler("Alış");
            }
            else
            {
                tools.ExecuteNonQueryCE("DELETE FROM tbcariislem WHERE ci_islem = 'I' AND ci_crno='" + cariNo + "'");
                Islemler("Satıştan İade");
            }
            datesip = "";
        }

        /// <summary>
        /// Deletes the collection selected on the current tab. Each case reads the timestamp from
        /// column 0 of its grid, then reads the customer number and the rate-converted amount
        /// before removing any rows. It deletes the rows with that timestamp and label from the
        /// collection, payment and cash-box tables, lowers the customer's balance by the amount,
        /// removes the customer's 'T' activity rows and logs the deletion.
        /// </summary>
        private void SilTahsilat()
        {
            switch (tabControl1.SelectedIndex)
            {
                case 0:
                    try
                    {
                        datesip = string.Format("{0:yyyy-MM-dd HH:mm:ss}", this.dgNakit[this.dgNakit.CurrentCell.RowNumber, 0]);
                    }
                    catch
                    {
                        MessageBox.Show("Lütfen silinmesini istediğiniz belgeyi seçin.", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                        return;
                    }
                    // Cash taken with a sales invoice is refused here; it is removed only together
                    // with that invoice. The break still reaches the reload below.
                    if (tools.ExecuteScalarCE("SELECT nk_izahat FROM tbnakit2008 WHERE nk_islemtarih='" + datesip + "'") == "Satış Nakit Tahsilat")
                    {
                        MessageBox.Show("Bu nakit ödeme bir satış tahsilatıdır, silemezsiniz.", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                        break;
                    }
                    // The amount is nk_tutarson times nk_tutarsonkur, so 200 at rate 1 lowers the
                    // balance by 200. It has to be read before the delete that follows.
                    System.Data.DataRow dr = tools.ExecuteCE("SELECT nk_carino, (nk_tutarson*nk_tutarsonkur) AS odeme FROM tbnakit2008 WHERE nk_islemtarih='" + datesip + "' AND nk_izahat='Nakit Tahsilat'")[0];
                    tools.ExecuteNonQueryCE("DELETE FROM tbnakit2008 WHERE nk_islemtarih='" + datesip + "' AND nk_izahat='Nakit Tahsilat'");
                    tools.ExecuteNonQueryCE("DELETE FROM tbodeme2008 WHERE od_istarih='" + datesip + "' AND od_izahat='Nakit Tahsilat'");
                    tools.ExecuteNonQueryCE("DELETE FROM tbkasa2008 WHERE ka_tarih='" + datesip + "' AND ka_islemad='Nakit Tahsilat'");
                    // The balance update and the activity delete use the customer number read
                    // before the rows were removed.
                    tools.ExecuteNonQueryCE("UPDATE tbbakiye SET bk_bakiye=bk_bakiye - " + dr["odeme"] + " WHERE bk_carino=" + dr["nk_carino"]);
                    tools.ExecuteNonQueryCE("DELETE FROM tbcariislem WHERE ci_islem = 'T' AND ci_crno=" + dr["nk_carino"]);
                    tools.LogaYaz(DateTime.Now.ToString(), "Nakit Tahsilat Silme", Convert.ToDateTime(datesip).ToString("dd.MM.yy HH:mm:ss") + " tarihli, cari kodu " + tools.ExecuteScalarCE("SELECT cr_kod FROM tbcari WHERE cr_no = " + dr["nk_carino"]) + " olan müşterinin " + dr["odeme"] + " tutarında nakit tahsilatı silindi.");
                    break;
                case 1:
                    try
                    {
                        datesip = string.Format("{0:yyyy-MM-dd HH:mm:ss}", this.dgKredi[this.dgKredi.CurrentCell.RowNumber, 0]);
                    }
                    catch
                    {
                        MessageBox.Show("Lütfen silinmesini istediğiniz belgeyi seçin.", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                        return;
                    }
                    // Card collections take the amount and customer from tbodeme2008, not from the
                    // card table.
                    System.Data.DataRow dr1 = tools.ExecuteCE("SELECT od_carino, (od_tutarodeme*od_tutarodemekur) AS odeme FROM tbodeme2008 WHERE od_istarih='" + datesip + "' AND od_izahat='Kredi Kartı Tahsilat'")[0];
                    tools.ExecuteNonQueryCE("DELETE FROM tbkredikart2008 WHERE kk_odemetarih='" + datesip + "' AND kk_izahat='Kredi Kartı Tahsilat'");
                    tools.ExecuteNonQueryCE("DELETE FROM tbodeme2008 WHERE od_istarih='" + datesip + "' AND od_izahat='Kredi Kartı Tahsilat'");
                    tools.ExecuteNonQueryCE("DELETE FROM tbkasa2008 WHERE ka_tarih='" + datesip + "' AND ka_islemad='Kredi Kartı Tahsilat'");
                    // Card collections also leave a bank movement, removed by the same timestamp
                    // and type text.
                    tools.ExecuteNonQueryCE("DELETE FROM tbbankahareket2008 WHERE bh_tarih='" + datesip + "' AND bh_tur='Kredi Kartı Tahsilat'");
                    tools.ExecuteNonQueryCE("UPDATE tbbakiye SET bk_bakiye=bk_bakiye - " + dr1["odeme"] + " WHERE bk_carino=" + dr1["od_carino"]);
                    tools.ExecuteNonQueryCE("DELETE FROM tbcariislem WHERE ci_islem = 'T' AND ci_crno=" + dr1["od_carino"]);
                    tools.LogaYaz(DateTime.Now.ToString(), "Kredi Kart Tahsilat Silme", Convert.ToDateTime(datesip).ToString("dd.MM.yy HH:mm:ss") + " tarihli, cari kodu " + tools.ExecuteScalarCE("SELECT cr_kod FROM tbcari WHERE cr_no = " + dr1["od_carino"]) + " olan müşterinin " + dr1["odeme"] + " tutarında kredi kartı tahsilatı silindi.");
                    break;
                case 2:
                    try
                    {
                        datesip = string.Format("{0:yyyy-MM-dd HH:mm:ss}", this.dgCek[this.dgCek.CurrentCell.RowNumber, 0]);
                    }
                    catch
                    {
                        MessageBox.Show("Lütfen silinmesini istediğiniz belgeyi seçin.", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                        return;
                    }
                    // Çek collections also take amount and customer from tbodeme2008, and the Çek
                    // row is removed by its transaction date and the status 'Çek Tahsilat'.
                    System.Data.DataRow dr2 = tools.ExecuteCE("SELECT od_carino, (od_tutarodeme*od_tutarodemekur) AS odeme FROM tbodeme2008 WHERE od_istarih='" + datesip + "' AND od_izahat='Çek Tahsilat'")[0];
                    tools.ExecuteNonQueryCE("DELETE FROM tbcek WHERE ck_islemtarihi='" + datesip + "' AND ck_durum='Çek Tahsilat'");
                    tools.ExecuteNonQueryCE("DELETE FROM tbodeme2008 WHERE od_istarih='" + datesip + "' AND od_izahat='Çek Tahsilat'");
                    tools.ExecuteNonQueryCE("DELETE FROM tbkasa2008 WHERE ka_tarih='" + datesip + "' AND ka_islemad='Çek Tahsilat'");
                    tools.ExecuteNonQueryCE("DELETE FROM tbcariislem WHERE ci_islem = 'T' AND ci_crno=" + dr2["od_carino"]);
                    tools.ExecuteNonQueryCE("UPDATE tbbakiye SET bk_bakiye=bk_bakiye - " + dr2["odeme"] + " WHERE bk_carino=" + dr2["od_carino"]);
                    tools.LogaYaz(DateTime.Now.ToString(), "Çek Silme", Convert.ToDateTime(datesip).ToString("dd.MM.yy HH:mm:ss") + " tarihli, cari kodu " + tools.ExecuteScalarCE("SELECT cr_kod FROM tbcari WHERE cr_no = " + dr2["od_carino"]) + " olan müşterinin " + dr2["odeme"] + " tutarında çek tahsilatı silindi.");
                    break;
                case 3:
                    try
                    {
                        datesip = string.Format("{0:yyyy-MM-dd HH:mm:ss}", this.dgSenet[this.dgSenet.CurrentCell.RowNumber, 0]);
                    }
                    catch
                    {
                        MessageBox.Show("Lütfen silinmesini istediğiniz belgeyi seçin.", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                        return;
                    }
                    // Senet collections follow the same steps, removing the Senet row by
                    // sn_islemtarihi and the status 'Senet Tahsilat'.
                    System.Data.DataRow dr3 = tools.ExecuteCE("SELECT od_carino, (od_tutarodeme*od_tutarodemekur) AS odeme FROM tbodeme2008 WHERE od_istarih='" + datesip + "' AND od_izahat='Senet Tahsilat'")[0];
                    tools.ExecuteNonQueryCE("DELETE FROM tbsenet WHERE sn_islemtarihi='" + datesip + "' AND sn_durum='Senet Tahsilat'");
                    tools.ExecuteNonQueryCE("DELETE FROM tbodeme2008 WHERE od_istarih='" + datesip + "' AND od_izahat='Senet Tahsilat'");
                    tools.ExecuteNonQueryCE("DELETE FROM tbkasa2008 WHERE ka_tarih='" + datesip + "' AND ka_islemad='Senet Tahsilat'");
                    tools.ExecuteNonQueryCE("UPDATE tbbakiye SET bk_bakiye=bk_bakiye - " + dr3["odeme"] + " WHERE bk_carino=" + dr3["od_carino"]);
                    tools.ExecuteNonQueryCE("DELETE FROM tbcariislem WHERE ci_islem = 'T' AND ci_crno=" + dr3["od_carino"]);
                    tools.LogaYaz(DateTime.Now.ToString(), "Senet Silme", Convert.ToDateTime(datesip).ToString("dd.MM.yy HH:mm:ss") + " tarihli, cari kodu " + tools.ExecuteScalarCE("SELECT cr_kod FROM tbcari WHERE cr_no = " + dr3["od_carino"]) + " olan müşterinin " + dr3["odeme"] + " tutarında senet tahsilatı silindi.");
                    break;
            }
            // Reloading through Islemler resets the panel to the Nakit tab and refills its list.
            Islemler("Tahsilatlar");
        }

        /// <summary>
        /// Deletes the selected document after a Yes/No confirmation whose default button is No.
        /// Orders, sales, and purchases or returns need their flag in Yetkiler to equal '1'.
        /// Collections are blocked only when flag 374 is the character '0', so any other character
        /// there allows the delete.
        /// </summary>
        private void mniBelgeyiSil_Click(object sender, System.EventArgs e)
        {
            if (MessageBox.Show("Seçili belgeyi silmek istediğinize emin misiniz?\n\nBu işlem geri alınamaz!", "Silme onayı", MessageBoxButtons.YesNo, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button2) == DialogResult.No)
            {
                MessageBox.Show("Silme işlemi iptal edildi.", "Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }
            switch (islem)
            {
                case "Siparişler":
                    if (DataAccessLayer.Diger.Yetkiler[288].ToString() == "1")
                        SilSiparis();
                    else
                        MessageBox.Show("Yetkiniz olmadığından belge silinmedi. Lütfen " + DataAccessLayer.Diger.Provider + " Programı'ndan yetki ayarlarınızı düzenleyin.", "Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                    break;
                case "Satışlar":
                    if (DataAccessLayer.Diger.Yetkiler[253].ToString() == "1")
                        SilSatis();
                    else
                        MessageBox.Show("Yetkiniz olmadığından belge silinmedi. Lütfen " + DataAccessLayer.Diger.Provider + " Programı'ndan yetki ayarlarınızı düzenleyin.", "Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                    break;
                case "Alış":
                case "Satıştan İade":
                    if (DataAccessLayer.Diger.Yetkiler[244].ToString() == "1")
                        SilAlis();
                    else
                        MessageBox.Show("Yetkiniz olmadığından belge silinmedi. Lütfen " + DataAccessLayer.Diger.Provider + " Programı'ndan yetki ayarlarınızı düzenleyin.", "Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                    break;
                case "Tahsilatlar":
                    // Compares a char, unlike the string tests of the other kinds.
                    if (DataAccessLayer.Diger.Yetkiler[374] == '0')
                    {
                        MessageBox.Show("Tahsilat belgelerini silmeye yetkiniz bulunmamaktadır.", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                        return;
                    }
                    SilTahsilat();
                    break;
            }
        }

        /// <summary>
        /// Fills the Nakit tab with cash collections, both stand-alone ones and those taken with a
        /// sales invoice, and writes their total to lblToplam and lblTop. The grid's column order
        /// is date, customer, amount, type, and dgNakit_CurrentCellChanged reads columns 0 and 1.
        /// </summary>
        private void RaporNakit()
        {
            decimal toplam = 0;
            System.Data.DataTable dt = tools.ExecuteTableCE("SELECT od_no,od_carino,od_satisno,od_istarih,od_vadetarih,od_tutarcari,od_tutarcaribirim, od_tutarcarikur,od_tutarodeme,od_tutarodemebirim,od_tutarodemekur,od_islem,od_izahat,od_aciklama,od_personel,od_belgeno,cr_adi FROM tbodeme2008,tbcari WHERE od_carino=cr_no AND (od_izahat='Satış Nakit Tahsilat' OR od_izahat='Nakit Tahsilat')");

            System.Windows.Forms.DataGridTableStyle ts1 = new System.Windows.Forms.DataGridTableStyle();

            DataGridCustomColumns.DataGridCustomTextBoxColumn colId1 = new DataGridCustomColumns.DataGridCustomTextBoxColumn();
            colId1.Owner = dgNakit;
            colId1.MappingName = dt.Columns["od_istarih"].ColumnName;
            colId1.HeaderText = "İşlem Tarihi";
            colId1.Width = 100;
            colId1.Format = "dd.MM.yyyy HH:mm";
            colId1.Alignment = HorizontalAlignment.Left;
            colId1.ReadOnly = true;
            ts1.GridColumnStyles.Add(colId1);

            DataGridCustomColumns.DataGridCustomTextBoxColumn colDate = new DataGridCustomColumns.DataGridCustomTextBoxColumn();
            colDate.Owner = dgNakit;
            colDate.MappingName = dt.Columns["cr_adi"].ColumnName;
            colDate.HeaderText = "Cari Adı";
            colDate.Width = 110;
            colDate.Alignment = HorizontalAlignment.Left;
            colDate.ReadOnly = true;
            ts1.GridColumnStyles.Add(colDate);

            DataGridCustomColumns.DataGridCustomTextBoxColumn colBNo = new DataGridCustomColumns.DataGridCustomTextBoxColumn();
            colBNo.Owner = dgNakit;
            colBNo.MappingName = dt.Columns["od_tutarcari"].ColumnName;
            colBNo.HeaderText = "Tutar";
            colBNo.Width = 80;
            colBNo.Format = "N2";
            colBNo.Alignment = HorizontalAlignment.Right;
            colBNo.ReadOnly = true;
            ts1.GridColumnStyles.Add(colBNo);

            DataGridCustomColumns.DataGridCustomTextBoxColumn colCari = new DataGridCustomColumns.DataGridCustomTextBoxColumn();
            colCari.Owner = dgNakit;
            colCari.MappingName = dt.Columns["od_izahat"].ColumnName;
            colCari.HeaderText = "Tür";
            colCari.Width = 110;
            colCari.Alignment = HorizontalAlignment.Left;
            colCari.ReadOnly = true;
            ts1.GridColumnStyles.Add(colCari);

            dgNakit.TableStyles.Clear();
            dgNakit.TableStyles.Add(ts1);
            ts1.MappingName = dt.TableName;

            dgNakit.DataSource = dt;

            // The Tutar column shows od_tutarcari, but the total adds od_tutarodeme times
            // od_tutarodemekur. 100 at rate 1.5 adds 150, so the sum can differ from the amounts
            // shown when currencies differ.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                toplam += Convert.ToDecimal(dt.Rows[i]["od_tutarodeme"]) * Convert.ToDecimal(dt.Rows[i]["od_tutarodemekur"]);
            }

            lblToplam.Text = toplam.ToString("0.00");
            lblTop.Text = toplam.ToString("0.00");
        }

        /// <summary>
        /// Fills the card tab with every card record that has a customer. Columns are date,
        /// customer, amount, type, matching the reads in dgKredi_CurrentCellChanged. The total adds
        /// kk_tutar with no rate applied.
        /// </summary>
        private void RaporKrediKarti()
        {
            decimal toplam = 0;
            System.Data.DataTable dt = tools.ExecuteTableCE("SELECT kk_no, kk_satisno, kk_bankano, kk_belgeno, kk_musno, kk_kartsahibi, kk_taksitsay, kk_tutar, kk_odemetarih, kk_islem, kk_izahat, kk_aciklama, kk_personel,cr_adi FROM tbkredikart2008,tbcari WHERE kk_musno=cr_no");

            System.Windows.Forms.DataGridTableStyle ts2 = new System.Windows.Forms.DataGridTableStyle();

            DataGridCustomColumns.DataGridCustomTextBoxColumn colId2 = new DataGridCustomColumns.DataGridCustomTextBoxColumn();
            colId2.Owner = dgKredi;
            colId2.MappingName = dt.Columns["kk_odemetarih"].ColumnName;
            colId2.HeaderText = "İşlem Tarihi";
            colId2.Width = 100;
            colId2.Format = "dd.MM.yyyy HH:mm";
            colId2.Alignment = HorizontalAlignment.Left;
            colId2.ReadOnly = true;
            ts2.GridColumnStyles.Add(colId2);

            DataGridCustomColumns.DataGridCustomTextBoxColumn colDate = new DataGridCustomColumns.DataGridCustomTextBoxColumn();
            colDate.Owner = dgKredi;
            colDate.MappingName = dt.Columns["cr_adi"].ColumnName;
            colDate.HeaderText = "Cari Adı";
            colDate.Width = 110;
            colDate.Alignment = HorizontalAlignment.Left;
            colDate.ReadOnly = true;
            ts2.GridColumnStyles.Add(colDate);

            DataGridCustomColumns.DataGridCustomTextBoxColumn colBNo = new DataGridCustomColumns.DataGridCustomTextBoxColumn();
            colBNo.Owner = dgKredi;
            colBNo.MappingName = dt.Columns["kk_tutar"].ColumnName;
            colBNo.HeaderText = "Tutar";
            colBNo.Width = 80;
            colBNo.Format = "N2";
            colBNo.Alignment = HorizontalAlignment.Right;
            colBNo.ReadOnly = true;
            ts2.GridColumnStyles.Add(colBNo);

            DataGridCustomColumns.DataGridCustomTextBoxColumn colCari = new DataGridCustomColumns.DataGridCustomTextBoxColumn();
            colCari.Owner = dgKredi;
            colCari.MappingName = dt.Columns["kk_izahat"].ColumnName;
            colCari.HeaderText = "Tür";
            colCari.Width = 110;
            colCari.Alignment = HorizontalAlignment.Left;
            colCari.ReadOnly = true;
            ts2.GridColumnStyles.Add(colCari);

            dgKredi.TableStyles.Clear();
            dgKredi.TableStyles.Add(ts2);
            ts2.MappingName = dt.TableName;

            dgKredi.DataSource = dt;

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                toplam += Convert.ToDecimal(dt.Rows[i]["kk_tutar"]);
            }

            lblToplam.Text = toplam.ToString("0.00");
            lblTop.Text = toplam.ToString("0.00");
        }

        /// <summary>
        /// Fills the Çek tab. The Çek No column sits between date and customer, so the customer is
        /// column 2, which dgCek_CurrentCellChanged reads. The total is ck_odememiktar times
        /// ck_odemekur, while the grid shows ck_odememiktar unconverted.
        /// </summary>
        private void RaporCek()
        {
            decimal toplam = 0;
            System.Data.DataTable dt = tools.ExecuteTableCE("SELECT ck_no, ck_ozelkod, ck_takipno, ck_bankaid, ck_bankail, ck_bankasube, ck_kasideyeri, ck_cekno, ck_hesapno, ck_tutarson, ck_tutarsonbirim, ck_tutarsonkur, ck_durum, ck_vadetarih, ck_sahibi, ck_cirosahibi, ck_aciklama, ck_sube, ck_islemtarihi, ck_carino, ck_odememiktar, ck_odemebirim, ck_odemekur,cr_adi FROM tbcek,tbcari WHERE ck_carino=cr_no");

            System.Windows.Forms.DataGridTableStyle ts3 = new System.Windows.Forms.DataGridTableStyle();

            DataGridCustomColumns.DataGridCustomTextBoxColumn colId3 = new DataGridCustomColumns.DataGridCustomTextBoxColumn();
            colId3.Owner = dgCek;
            colId3.MappingName = dt.Columns["ck_islemtarihi"].ColumnName;
            colId3.HeaderText = "İşlem Tarihi";
            colId3.Width = 100;
            colId3.Format = "dd.MM.yyyy HH:mm";
            colId3.Alignment = HorizontalAlignment.Left;
            colId3.ReadOnly = true;
            ts3.GridColumnStyles.Add(colId3);

            DataGridCustomColumns.DataGridCustomTextBoxColumn colChequeNo = new DataGridCustomColumns.DataGridCustomTextBoxColumn();
            colChequeNo.Owner = dgCek;
            colChequeNo.MappingName = dt.Columns["ck_cekno"].ColumnName;
            colChequeNo.HeaderText = "Çek No";
            colChequeNo.Width = 80;
            colChequeNo.Alignment = HorizontalAlignment.Right;
            colChequeNo.ReadOnly = true;
            ts3.GridColumnStyles.Add(colChequeNo);

            DataGridCustomColumns.DataGridCustomTextBoxColumn colDate = new DataGridCustomColumns.DataGridCustomTextBoxColumn();
            colDate.Owner = dgCek;
            colDate.MappingName = dt.Columns["cr_adi"].ColumnName;
            colDate.HeaderText = "Cari Adı";
            colDate.Width = 110;
            colDate.Alignment = HorizontalAlignment.Left;
            colDate.ReadOnly = true;
            ts3.GridColumnStyles.Add(colDate);

            DataGridCustomColumns.DataGridCustomTextBoxColumn colBNo = new DataGridCustomColumns.DataGridCustomTextBoxColumn();
            colBNo.Owner = dgCek;
            colBNo.MappingName = dt.Columns["ck_odememiktar"].ColumnName;
            colBNo.HeaderText = "Tutar";
            colBNo.Width = 80;
            colBNo.Format = "N2";
            colBNo.Alignment = HorizontalAlignment.Right;
            colBNo.ReadOnly = true;
            ts3.GridColumnStyles.Add(colBNo);

            dgCek.TableStyles.Clear();
            dgCek.TableStyles.Add(ts3);
            ts3.MappingName = dt.TableName;

            dgCek.DataSource = dt;

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                toplam += Convert.ToDecimal(dt.Rows[i]["ck_odememiktar"]) * Convert.ToDecimal(dt.Rows[i]["ck_odemekur"]);
            }

            lblToplam.Text = toplam.ToString("0.00");
            lblTop.Text = toplam.ToString("0.00");
        }

        /// <summary>
        /// Fills the Senet tab with the same layout as the Çek tab: date, Senet No, customer in
        /// column 2, amount. The grid shows sn_tutarson, but the total adds sn_odemetutar times
        /// sn_odemekur, so the two can differ.
        /// </summary>
        private void RaporSenet()
        {
            decimal toplam = new decimal();
            string satissql = "SELECT sn_no, sn_ozelkod, sn_takipno, sn_snno, sn_tutarson, sn_tutarsonbirim, sn_tutarsonkur, sn_durum, sn_vadetarih, sn_sahibi, sn_cirosahibi, sn_sonkisi, sn_kasideyeri, sn_aciklama, sn_sube, sn_islemtarihi, sn_carino, sn_odemetutar, sn_odemebirim, sn_odemekur,cr_adi FROM tbsenet,tbcari WHERE sn_carino=cr_no";
            System.Data.DataTable dt = tools.ExecuteTableCE(satissql);

            System.Windows.Forms.DataGridTableStyle ts4 = new System.Windows.Forms.DataGridTableStyle();

            DataGridCustomColumns.DataGridCustomTextBoxColumn colId4 = new DataGridCustomColumns.DataGridCustomTextBoxColumn();
            colId4.Owner = dgSenet;
            colId4.MappingName = dt.Columns["sn_islemtarihi"].ColumnName;
            colId4.HeaderText = "İşlem Tarihi";
            colId4.Width = 100;
            colId4.Format = "dd.MM.yyyy HH:mm";
            colId4.Alignment = HorizontalAlignment.Left;
            colId4.ReadOnly = true;
            ts4.GridColumnStyles.Add(colId4);

            DataGridCustomColumns.DataGridCustomTextBoxColumn colSenetNo = new DataGridCustomColumns.DataGridCustomTextBoxColumn();
            colSenetNo.Owner = dgSenet;
            colSenetNo.MappingName = dt.Columns["sn_snno"].ColumnName;
            colSenetNo.HeaderText = "Senet No";
            colSenetNo.Width = 80;
            colSenetNo.Alignment = HorizontalAlignment.Right;
            colSenetNo.ReadOnly = true;
            ts4.GridColumnStyles.Add(colSenetNo);

            DataGridCustomColumns.DataGridCustomTextBoxColumn colDate = new DataGridCustomColumns.DataGridCustomTextBoxColumn();
            colDate.Owner = dgSenet;
            colDate.MappingName = dt.Columns["cr_adi"].ColumnName;
            colDate.HeaderText = "Cari Adı";
            colDate.Width = 110;
            colDate.Alignment = HorizontalAlignment.Left;
            colDate.ReadOnly = true;
            ts4.GridColumnStyles.Add(colDate);

            DataGridCustomColumns.DataGridCustomTextBoxColumn colBNo = new DataGridCustomColumns.DataGridCustomTextBoxColumn();
            colBNo.Owner = dgSenet;
            colBNo.MappingName = dt.Columns["sn_tutarson"].ColumnName;
            colBNo.HeaderText = "Tutar";
            colBNo.Width = 80;
            colBNo.Format = "N2";
            colBNo.Alignment = HorizontalAlignment.Right;
            colBNo.ReadOnly = true;
            ts4.GridColumnStyles.Add(colBNo);

            dgSenet.TableStyles.Clear();
            dgSenet.TableStyles.Add(ts4);
            ts4.MappingName = dt.TableName;

            dgSenet.DataSource = dt;

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                toplam += Convert.ToDecimal(dt.Rows[i]["sn_odemetutar"]) * Convert.ToDecimal(dt.Rows[i]["sn_odemekur"]);
            }

            lblToplam.Text = toplam.ToString("0.00");
            lblTop.Text = toplam.ToString("0.00");
        }

        /// <summary>
        /// Totals sales for lblToplam and lblTop without filling a grid. Each invoice with a
        /// non-zero customer amount adds st_caritutar times st_carikur. There is no test on
        /// st_aciklama, so cancelled invoices count too.
        /// </summary>
        private void RaporSatislar()
        {
            decimal toplam = 0;
            System.Data.DataRowCollection drc = tools.ExecuteCE("SELECT st_id,st_seribelgeno ,st_belgeno,st_tarih,st_carino,st_tutar,st_kur,st_doviz,st_caritutar,st_carikur,st_caridoviz,st_ozelkod,st_ozelkod2,st_ozelkod3,st_altiskonto,st_opsiyon,st_personelkull,st_acikhesap,st_personel,st_belgeturu,st_gecis,st_gecisid,st_odeme,st_aciklama,st_muhkod,st_muhonay,st_durum,st_sevkiyat,cr_adi,cr_kod FROM tbsatis2008,tbcari WHERE st_carino=cr_no AND st_caritutar<>0");
            for (int i = 0; i < drc.Count; i++)
            {
                toplam += Convert.ToDecimal(drc[i]["st_caritutar"]) * Convert.ToDecimal(drc[i]["st_carikur"]);
            }

            lblToplam.Text = toplam.ToString("0.00");
            lblTop.Text = toplam.ToString("0.00");
        }

        /// <summary>
        /// Lays text out as fixed-width printer lines, each ending in '#', the separator
        /// btnYazdir_Click splits on. The width max is bitis minus baslangic, and each line gets
        /// baslangic leading spaces followed by the next max characters of the padded value. For
        /// 'SATIŞ RAPORU' (12 characters) with 10, 60, 1, max is 50 and 39 spaces are appended to
        /// make 51 characters. The result is 10 spaces, the first 50 characters and '#'.
        /// </summary>
        private string boslukAyarla(string deger, int baslangic, int bitis, int satir)
        {
            int max = bitis - baslangic;
            string satirbosluk = "";
            string satirdeger = "";
            string sonbosluk = "";
            for (int i = 0; i < baslangic; i++)
            {
                satirbosluk = satirbosluk + " ";
            }
            // Appends max*satir minus the length plus one spaces, so the value is at least one
            // character longer than the lines need. When it is already longer, the loop adds
            // nothing and the text past max*satir characters is dropped.
            for (int i = max * satir - deger.Length, j = 0; j <= i; j++)
            {
                sonbosluk = sonbosluk + " ";
            }
            deger = deger + sonbosluk;
            // With baslangic and bitis both 0, the width is 0 and each line is just '#';
            // btnYazdir_Click uses this to start with an empty line.
            for (int i = 0; i < satir; i++)
            {
                satirdeger = satirdeger + satirbosluk + deger.Substring(max * i, max) + "#";
            }
            return tools.Turkcelestir(satirdeger);
        }

        /// <summary>
        /// Fills the summary panel with today's figures. Each query runs through its own adapter's
        /// SelectCommand with ExecuteScalar. The dated queries limit their date column to today,
        /// from 00:00:00 to 23:59:59, built as text from DateTime.Now. COALESCE turns an empty sum
        /// into 0.
        /// </summary>
        private void GenelSatisRaporu()
        {
            decimal satislargenel = new decimal();
            decimal kredikart = new decimal();
            decimal cek = new decimal();
            decimal senet = new decimal();
            decimal iadeler = new decimal();
            DataTable dt_satislar = new DataTable();
            SqlCeDataAdapter da;

            // Today's sales, rate-converted; unlike lblSatis in Load, this total is limited to
            // today.
            da = new SqlCeDataAdapter("SELECT COALESCE(SUM(st_caritutar*st_carikur),0) FROM tbsatis2008 WHERE st_tarih >= '" + System.DateTime.Now.ToString("yyyy-MM-dd 00:00:00") + "' AND st_tarih <='" + System.DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "'", DataAccessLayer.Connection());
            lblSatislar.Text = Convert.ToDecimal(da.SelectCommand.ExecuteScalar()).ToString("0.00");

            da = new SqlCeDataAdapter("SELECT COALESCE(SUM(st_caritutar*st_carikur),0) FROM tbsatis2008,tbborc2008 WHERE st_id=bc_satisno AND bc_izahat='Satış Fatura'", DataAccessLayer.Connection());
            satislargenel = Convert.ToDecimal(da.SelectCommand.ExecuteScalar());

            // Returns are tbalis2008 rows of type 'PDA SATIŞTAN İADE'; purchases below use 'PDA
            // ALIŞ FATURASI' in the same table.
            da = new SqlCeDataAdapter("SELECT COALESCE(SUM(st_caritutar*st_carikur),0) FROM tbalis2008 WHERE st_belgeturu='PDA SATIŞTAN İADE' AND st_tarih >= '" + System.DateTime.Now.ToString("yyyy-MM-dd 00:00:00") + "' AND st_tarih <='" + System.DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "'", DataAccessLayer.Connection());
            iadeler = Convert.ToDecimal(da.SelectCommand.ExecuteScalar());
            lblIade.Text = iadeler.ToString("0.00");

            // Orders use their own rate column, sipsat_carikur.
            da = new SqlCeDataAdapter("SELECT COALESCE(SUM(sipsat_caritutar*sipsat_carikur),0) FROM tbsipsat WHERE sipsat_tarih >= '" + System.DateTime.Now.ToString("yyyy-MM-dd 00:00:00") + "' AND sipsat_tarih <='" + System.DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "'", DataAccessLayer.Connection());
            lblSiparis.Text = Convert.ToDecimal(da.SelectCommand.ExecuteScalar()).ToString("0.00");

            da = new SqlCeDataAdapter("SELECT COALESCE(SUM(st_caritutar*st_carikur),0) FROM tbalis2008 WHERE st_belgeturu='PDA ALIŞ FATURASI' AND st_tarih >= '" + System.DateTime.Now.ToString("yyyy-MM-dd 00:00:00") + "' AND st_tarih <='" + System.DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "'", DataAccessLayer.Connection());
            lblalis.Text = Convert.ToDecimal(da.SelectCommand.ExecuteScalar()).ToString("0.00");

            // Cash counts both stand-alone cash collections and cash taken with sales.
            da = new SqlCeDataAdapter("SELECT COALESCE(SUM(od_tutarodeme*od_tutarodemekur),0) FROM tbodeme2008 WHERE (od_izahat='Nakit Tahsilat' OR od_izahat='Satış Nakit Tahsilat') AND od_istarih >= '" + System.DateTime.Now.ToString("yyyy-MM-dd 00:00:00") + "' AND od_istarih <='" + System.DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "'", DataAccessLayer.Connection());
            decimal nakit = Convert.ToDecimal(da.SelectCommand.ExecuteScalar());
            lblNakitTutar.Text = nakit.ToString("0.00");

            // The card, Çek and Senet totals all come from tbodeme2008 by label, not from the
            // tables the collection tabs list.
            da = new SqlCeDataAdapter("SELECT COALESCE(SUM(od_tutarodeme*od_tutarodemekur),0) FROM tbodeme2008 WHERE od_izahat='Kredi Kartı Tahsilat' AND od_istarih >= '" + System.DateTime.Now.ToString("yyyy-MM-dd 00:00:00") + "' AND od_istarih <='" + System.DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "'", DataAccessLayer.Connection());
            kredikart = Convert.ToDecimal(da.SelectCommand.ExecuteScalar());
            lblkart.Text = kredikart.ToString("0.00");

            da = new SqlCeDataAdapter("SELECT COALESCE(SUM(od_tutarodeme*od_tutarodemekur),0) FROM tbodeme2008 WHERE od_izahat='Çek Tahsilat' AND od_istarih >= '" + System.DateTime.Now.ToString("yyyy-MM-dd 00:00:00") + "' AND od_istarih <='" + System.DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "'", DataAccessLayer.Connection());
            cek = Convert.ToDecimal(da.SelectCommand.ExecuteScalar());
            lblcek.Text = cek.ToString("0.00");

            da = new SqlCeDataAdapter("SELECT COALESCE(SUM(od_tutarodeme*od_tutarodemekur),0) FROM tbodeme2008 WHERE od_izahat='Senet Tahsilat' AND od_istarih >= '" + System.DateTime.Now.ToString("yyyy-MM-dd 00:00:00") + "' AND od_istarih <='" + System.DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "'", DataAccessLayer.Connection());
            senet = Convert.ToDecimal(da.SelectCommand.ExecuteScalar());
            lblsenet.Text = senet.ToString("0.00");

            // The collection total adds the four kinds: cash 100, card 50, Çek 0 and Senet 25 give
            // 175.00.
            lblTahTop.Text = (nakit + kredikart + cek + senet).ToString("0.00");
        }

        /// <summary>
        /// Each tab's list loads only when that tab becomes selected, so opening a tab shows fresh
        /// data.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            switch (tabControl1.SelectedIndex)
            {
                case 0:
                    RaporNakit();
                    break;
                case 1:
                    RaporKrediKarti();
                    break;
                case 2:
                    RaporCek();
                    break;
                case 3:
                    RaporSenet();
                    break;
                case 4:
                    RaporSatislar();
                    break;
            }
        }

        /// <summary>
        /// Opens the collection selected on tab tabpage for editing. It needs a customer name in
        /// the shared customer row, which the collection grids' handlers set. It reloads that
        /// customer while keeping carisube_id, fills DataAccessLayer.Belge.dtTahsilat with the
        /// record for that customer and the selected timestamp, and records the tab index and edit
        /// mode. It then shows frmTahsilat and closes this form.
        /// </summary>
        private void TahsilatGuncelle(int tabpage)
        {

            // An empty name means no row has supplied a customer yet.
            if (DataAccessLayer.Cari.GerekliBilgiler["cr_adi"].ToString() == "")
            {
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                System.Windows.Forms.MessageBox.Show("Lütfen bir belge seçin.");
                return;
            }

            string carisube = Convert.ToString(DataAccessLayer.Cari.GerekliBilgiler["carisube_id"]);
            DataAccessLayer.Cari.GerekliBilgiler = tools.ExecuteCE("SELECT cr_kod, cr_no, cr_iskonto, cr_doviz, cr_adi,'' AS carisube_id, cr_sube FROM tbcari WHERE cr_adi='" + DataAccessLayer.Cari.GerekliBilgiler["cr_adi"].ToString().Replace("'", "''") + "'")[0];
            DataAccessLayer.Cari.GerekliBilgiler["carisube_id"] = carisube; carisube = "";

            switch (tabpage)
            {
                case 0:
                    // The record is matched on customer number, the exact timestamp and the 'Nakit
                    // Tahsilat' label, so cash taken with a sales invoice is never loaded here.
                    da = new SqlCeDataAdapter("SELECT nk_no, nk_satisno, nk_belgeno, nk_tutar, nk_tutarbirim, nk_tutarkur, nk_tutarson, nk_tutarsonbirim, nk_tutarsonkur, nk_islemtarih, nk_vadetarih, nk_odeyen, nk_carino, nk_carisube, nk_islem, nk_izahat, nk_aciklama, nk_personel FROM tbnakit2008 WHERE nk_carino=" + DataAccessLayer.Cari.GerekliBilgiler["cr_no"] + " AND nk_islemtarih='" + datesip + "' AND nk_izahat='Nakit Tahsilat'", DataAccessLayer.Connection());

                    DataAccessLayer.Belge.dtTahsilat = new System.Data.DataTable();
                    da.Fill(DataAccessLayer.Belge.dtTahsilat);
                    DataAccessLayer.Belge.TahsilatTabIndex = 0;
                    DataAccessLayer.Belge.Guncelle = true;
                    break;
                case 1:
                    // Card records match on kk_musno and kk_odemetarih; the Çek and Senet cases
                    // below match on their own customer and transaction-date columns plus their
                    // status text.
                    da = new SqlCeDataAdapter("SELECT kk_no, kk_satisno, kk_posid, kk_planid, kk_bankano, kk_belgeno, kk_musno, kk_kartsahibi, kk_taksitsay, kk_tutar, kk_odemetarih, kk_islem, kk_izahat, kk_aciklama, kk_personel FROM tbkredikart2008 WHERE kk_musno=" + DataAccessLayer.Cari.GerekliBilgiler["cr_no"] + " AND kk_odemetarih='" + datesip + "' AND kk_izahat='Kredi Kartı Tahsilat'", DataAccessLayer.Connection());

                    DataAccessLayer.Belge.dtTahsilat = new System.Data.DataTable();
                    da.Fill(DataAccessLayer.Belge.dtTahsilat);
                    DataAccessLayer.Belge.TahsilatTabIndex = 1;
                    DataAccessLayer.Belge.Guncelle = true;
                    break;
                case 2:
                    da = new SqlCeDataAdapter("SELECT ck_no,ck_ozelkod, ck_takipno, ck_bankaid, ck_bankasube, ck_kasideyeri, ck_cekno, ck_hesapno, ck_tutarson, ck_tutarsonbirim, ck_tutarsonkur, ck_durum, ck_vadetarih, ck_sahibi, ck_cirosahibi, ck_aciklama, ck_sube,ck_islemtarihi,ck_carino,ck_odememiktar,ck_odemebirim,ck_odemekur FROM tbcek WHERE ck_carino=" + DataAccessLayer.Cari.GerekliBilgiler["cr_no"] + " AND ck_islemtarihi='" + datesip + "' AND ck_durum='Çek Tahsilat'", DataAccessLayer.Connection());

                    DataAccessLayer.Belge.dtTahsilat = new System.Data.DataTable();
                    da.Fill(DataAccessLayer.Belge.dtTahsilat);
                    DataAccessLayer.Belge.TahsilatTabIndex = 2;
                    DataAccessLayer.Belge.Guncelle = true;
                    break;
                case 3:
                    da = new SqlCeDataAdapter("SELECT sn_no, sn_ozelkod, sn_takipno, sn_snno, sn_tutarson, sn_tutarsonbirim, sn_tutarsonkur, sn_durum, sn_vadetarih, sn_sahibi, sn_cirosahibi, sn_sonkisi, sn_kasideyeri, sn_aciklama, sn_sube, sn_islemtarihi, sn_carino, sn_odemetutar, sn_odemebirim, sn_odemekur FROM tbsenet WHERE sn_carino=" + DataAccessLayer.Cari.GerekliBilgiler["cr_no"] + " AND sn_islemtarihi='" + datesip + "' AND sn_durum='Senet Tahsilat'", DataAccessLayer.Connection());

                    DataAccessLayer.Belge.dtTahsilat = new System.Data.DataTable();
                    da.Fill(DataAccessLayer.Belge.dtTahsilat);
                    DataAccessLayer.Belge.TahsilatTabIndex = 3;
                    DataAccessLayer.Belge.Guncelle = true;
                    break;
            }

            // The existing instance is tried first, and a new one is made if touching the static
            // field throws. Failures of the second attempt are swallowed, and this form closes
            // regardless.
            try
            {
                frmTahsilat.frmTah.TopMost = true;
                frmTahsilat.frmTah.Show();
            }
            catch
            {
                try
                {
                    frmTahsilat frm = new frmTahsilat();
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    frm.Show();
                }
                catch { }
            }
            this.Close();
        }


        /// <summary>
        /// Prints the summary panel's figures. Each line is built by boslukAyarla, so the text is a
        /// run of '#'-ended lines taken from the labels as they are; GenelSatisRaporu must have
        /// filled them first. The device comes from the application's key under HKEY_CURRENT_USER:
        /// thermal mode uses PrintToM3, and otherwise the text goes to the configured serial port.
        /// </summary>
        private void btnYazdir_Click(object sender, System.EventArgs e)
        {
            TextBox tb = new TextBox();
            tb.Multiline = true;
            tb.Text = boslukAyarla("", 0, 0, 1);
            tb.Text += boslukAyarla("SATIŞ RAPORU", 10, 60, 1);
            tb.Text += boslukAyarla(System.DateTime.Now.ToString("dd.MM.yyyy HH:mm") + "   " + DataAccessLayer.Personel.Adi.ToString(), 5, 60, 1);
            tb.Text += boslukAyarla("Satış Fatura : " + lblSatislar.Text.ToString(), 5, 60, 1);
            tb.Text += boslukAyarla("Satıştan İade : " + lblIade.Text.ToString(), 5, 60, 1);
            tb.Text += boslukAyarla("Satış Sipariş : " + lblSiparis.Text.ToString(), 5, 60, 1);
            tb.Text += boslukAyarla("Alış Fatura  : " + lblalis.Text.ToString(), 5, 60, 1);
            tb.Text += boslukAyarla("Nakit     : " + lblNakitTutar.Text.ToString(), 5, 60, 1);
            tb.Text += boslukAyarla("Kredi Kartı  : " + lblkart.Text.ToString(), 5, 60, 1);
            tb.Text += boslukAyarla("Çek      : " + lblcek.Text.ToString(), 5, 60, 1);
            tb.Text += boslukAyarla("Senet     : " + lblsenet.Text.ToString(), 5, 60, 1);
            tb.Text += boslukAyarla("Tah. Toplam : " + lblTahTop.Text.ToString(), 5, 60, 1);

            SerialPort sp = new SerialPort();
            // In thermal mode the serial path is never used. Device "0" prints nothing, and only
            // device "1" sends the text, split into its "#"-ended lines.
            if (Convert.ToBoolean(Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Mobile Beldelix").GetValue("Termal", false)))
            {
                // Defaults to '0' when the value is missing.
                string _termalCihaz = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Mobile Beldelix").GetValue("TermalCihaz", "0").ToString();
                switch (_termalCihaz)
                {
                    case "0":
                        break;
                    case "1":
                        tools.Form_Main form_main = new tools.Form_Main();
                        // The returned value is stored as the print result.
                        DataAccessLayer.Belge.Yazdir = form_main.PrintToM3(tb.Text.Split('#'));
                        break;
                }
                return;
            }

            // The port name defaults to COM1 and the speed to 9600 when the values are missing;
            // writes and reads time out after one second.
            sp.PortName = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Mobile Beldelix").GetValue("COMFis", "COM1").ToString();
            sp.BaudRate = Convert.ToInt32(Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Mobile Beldelix").GetValue("BaudRate", "9600"));
            sp.WriteTimeout = 1000;
            sp.ReadTimeout = 1000;


            try
            {
                string Body = null;
                int j = 0;
                int k = 0;
                Body = tb.Text;
                // The text is split first on '|' and then on '#', and each piece goes out with
                // WriteLine and a 50 ms pause. Because the text ends with '#', splitting 'A#B#'
                // gives 'A', 'B' and an empty last piece, so an empty line is sent last.
                string[] liste = Body.Split(new char[] { '|' });

                sp.PortName = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Mobile Beldelix").GetValue("COMFis", "COM1").ToString();
                // The port is opened once for the whole text and closed after the last piece.
                sp.Open();
                for (j = 0; j <= liste.Length - 1; j++)
                {
                    string[] liste2 = liste[j].Split(new char[] { '#' });

                    for (k = 0; k <= liste2.Length - 1; k++)
                    {
                        sp.WriteLine(liste2[k]);
                        Thread.Sleep(50);
                    }
                }
                sp.Close();
                System.Windows.Forms.MessageBox.Show("Veriler yazıcıya gönderildi.");
                DataAccessLayer.Belge.Yazdir = true;
            }
            catch (Exception ex)
            {
                // Any failure, including failing to open the port, clears the print flag, closes
                // the port and shows the port name with the error.
                DataAccessLayer.Belge.Yazdir = false;
                sp.Close();
                System.Windows.Forms.MessageBox.Show(sp.PortName + " portuna gönderilirken bir hatayla karşılaşıldı. Lütfen yazdırma ayarlarınızı ve bağlantılarınızı kontrol edin.\n\n" + ex.Message, "Yazdırma Hatası!", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Closes the list view if it is open, leaving its text in place; otherwise closes the
        /// form.
        /// </summary>
        private void mniGeri_Click(object sender, System.EventArgs e)
        {
            if (txtListeler.Visible)
            {
                txtListeler.Visible = false;
                btnPrint.Visible = false;
                btnCikis.Visible = false;
            }
            else
                this.Close();
        }

        /// <summary>
        /// Cancels the selected document after confirmation, keeping its rows but marking them
        /// cancelled. Each kind is blocked only when its Yetkiler flag is the character '0'.
        /// Collections have no case because the cancel item is disabled for them.
        /// </summary>
        private void mniBelgeyiIptalEt_Click(object sender, System.EventArgs e)
        {
            if (MessageBox.Show("Seçili belgeyi iptal etmek istediğinize emin misiniz?", "Silme onayı", MessageBoxButtons.YesNo, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button2) == DialogResult.No)
            {
                MessageBox.Show("İptal işlemi durduruldu.", "Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }
            switch (islem)
            {
                case "Siparişler":
                    if (DataAccessLayer.Diger.Yetkiler[291] == '0')
                    {
                        MessageBox.Show("Sipariş belgelerini iptal etmeye yetkiniz bulunmamaktadır.", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                        return;
                    }

                    IptalSiparis();
                    break;
                case "Satışlar":
                    if (DataAccessLayer.Diger.Yetkiler[257] == '0')
                    {
                        MessageBox.Show("Satış belgelerini iptal etmeye yetkiniz bulunmamaktadır.", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                        return;
                    }

                    IptalSatis();
                    break;
                case "Alış":
                case "Satıştan İade":
                    if (DataAccessLayer.Diger.Yetkiler[248] == '0')
                    {
                        MessageBox.Show("Alış ve satıştan iade belgelerini iptal etmeye yetkiniz bulunmamaktadır.", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                        return;
                    }

                    IptalAlis();
                    break;
            }
        }

        /// <summary>
        /// Marks the sales invoice at datesip as cancelled and undoes its bookings as SilSatis
        /// does, but keeps the invoice and its lines. Invoices already cancelled are refused. With
        /// no row selected, datesip is empty, no invoice matches, Rows[0] throws and the 'could not
        /// cancel' message is shown.
        /// </summary>
        private void IptalSatis()
        {
            string satisno = "";
            string carino = "";
            decimal stutar = 0;
            char gonderim = ' ';
            try
            {
                System.Data.DataTable dt = new DataTable();
                System.Data.DataTable dt_satis = new System.Data.DataTable();

                SqlCeDataAdapter da = new SqlCeDataAdapter("SELECT st_id, st_carino, st_tutar, st_gonderim, st_aciklama FROM tbsatis2008 WHERE st_tarih='" + datesip + "'", DataAccessLayer.Connection());
                da.Fill(dt_satis);
                // 'Fatura İptal' in st_aciklama is the cancelled mark, which the list query turns
                // into a negative id.
                if (dt_satis.Rows[0]["st_aciklama"].ToString() != "Fatura İptal")
                {
                    satisno = Convert.ToString(dt_satis.Rows[0]["st_id"]);
                    gonderim = dt_satis.Rows[0]["st_gonderim"].ToString().ToUpper()[0];
                    stutar = Convert.ToDecimal(dt_satis.Rows[0]["st_tutar"]);
                    carino = Convert.ToString(dt_satis.Rows[0]["st_carino"]);

                    if (gonderim == 'H')
                    {
                        // Same 'H' rule as in SilSatis: only then is the balance raised by the
                        // invoice amount.
                        da = new SqlCeDataAdapter("UPDATE tbbakiye SET bk_bakiye=bk_bakiye + " + stutar + " WHERE bk_carino=" + carino, DataAccessLayer.Connection());
                        da.SelectCommand.ExecuteNonQuery();
                    }

                    SqlCeCommand cmd = new SqlCeCommand("DELETE FROM tbborc2008 WHERE bc_izahat='Satış Fatura' AND bc_satisno=" + satisno, DataAccessLayer.Connection());
                    cmd.ExecuteNonQuery();

                    da = new SqlCeDataAdapter("SELECT so_urno, so_adet FROM tbstok2008 WHERE so_islemno=" + satisno + " AND so_islemyeri='FATURA'", DataAccessLayer.Connection());
                    da.Fill(dt);

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Same stock return as in SilSatis, with one UPDATE per movement.
                        da = new SqlCeDataAdapter("UPDATE tbstokmiktar SET stok_miktar=stok_miktar + " + dt.Rows[i]["so_adet"] + " WHERE stok_urunno=" + dt.Rows[i]["so_urno"], DataAccessLayer.Connection());
                        da.SelectCommand.ExecuteNonQuery();
                    }

                    cmd = new SqlCeCommand("DELETE FROM tbstok2008 WHERE so_islemno=" + satisno + " AND so_islemyeri='FATURA'", DataAccessLayer.Connection());
                    cmd.ExecuteNonQuery();
                    cmd = new SqlCeCommand("SELECT nk_no FROM tbnakit2008 WHERE nk_satisno=" + satisno + " AND nk_izahat='Satış Nakit Tahsilat'", DataAccessLayer.Connection());
                    // Convert.ToInt16 gives 0 for a null scalar, so an invoice with no cash
                    // collection skips the three deletes.
                    int say = Convert.ToInt16(cmd.ExecuteScalar());
                    if (say > 0)
                    {
                        cmd = new SqlCeCommand("DELETE FROM tbnakit2008 WHERE nk_izahat='Satış Nakit Tahsilat' AND nk_no=" + say, DataAccessLayer.Connection());
                        cmd.ExecuteNonQuery();
                        cmd = new SqlCeCommand("DELETE FROM tbodeme2008 WHERE od_izahat='Satış Nakit Tahsilat' AND od_satisno=" + say, DataAccessLayer.Connection());
                        cmd.ExecuteNonQuery();
                        cmd = new SqlCeCommand("DELETE FROM tbkasa2008 WHERE ka_islemad='Satış Nakit Tahsilat' AND ka_stno=" + say, DataAccessLayer.Connection());
                        cmd.ExecuteNonQuery();
                    }

                    // Instead of deleting, the description is set to the cancelled mark, so the
                    // next list load shows the invoice with a negative id and highlights it.
                    cmd = new SqlCeCommand("UPDATE tbsatis2008 SET st_aciklama='Fatura İptal' WHERE st_id=" + satisno, DataAccessLayer.Connection());
                    cmd.ExecuteNonQuery();

                    cmd = new SqlCeCommand("SELECT cr_kod FROM tbcari WHERE cr_no=" + carino, DataAccessLayer.Connection());
                    tools.LogaYaz(DateTime.Now.ToString(), "Satış Fatura İptal", Convert.ToDateTime(datesip).ToString("dd.MM.yy HH:mm:ss") + " tarihli, cari kodu " + cmd.ExecuteScalar().ToString() + " olan müşteriye düzenlenen satış faturası iptal edildi.");

                    // The reload runs before datesip is cleared, so clearing it also discards
                    // anything the reload's selection changes wrote.
                    Islemler("Satışlar");
                    da.Dispose();
                    dt.Dispose();
                    dt_satis.Dispose();
                    cmd.Dispose();
                    datesip = "";
                    MessageBox.Show("Belge iptal edildi.");
                }
                else
                {
                    MessageBox.Show("Bu fatura zaten iptal edilmiştir.", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }
            }
            catch
            {
                MessageBox.Show("Belge iptal edilemedi.");
            }
        }

        /// <summary>
        /// Cancels the order at datesip by setting its description to 'Sipariş İptal'; no balance
        /// or stock change is made. Convert.ToInt32 turns a null scalar into 0. The reload then
        /// lists the order with a negative id.
        /// </summary>
        private void IptalSiparis()
        {
            try
            {
                SqlCeCommand cmd = new SqlCeCommand("SELECT sipsat_id FROM tbsipsat WHERE sipsat_tarih='" + datesip + "'", DataAccessLayer.Connection());
                int siparisno = Convert.ToInt32(cmd.ExecuteScalar());
                cmd = new SqlCeCommand("UPDATE tbsipsat SET sipsat_aciklama='Sipariş İptal' WHERE sipsat_id=" + siparisno, DataAccessLayer.Connection());
                cmd.ExecuteNonQuery();
                Islemler("Siparişler");
                MessageBox.Show("Belge iptal edildi.");
            }
            catch
            {
                MessageBox.Show("Lütfen bir kayıt seçin.");
            }
        }

        /// <summary>
        /// Cancels the purchase invoice or sales return at datesip and undoes its bookings as
        /// SilAlis does: the balance drops by st_tutar and stock drops by each movement. It keeps
        /// the rows and sets st_aciklama to 'Fatura İptal'. Documents already cancelled are
        /// refused.
        /// </summary>
        private void IptalAlis()
        {
            string satisno = "";
            string carino = "";
            decimal stutar = 0;
            char gonderim = ' ';
            try
            {
                System.Data.DataTable dt = new DataTable();
                System.Data.DataTable dt_satis = new System.Data.DataTable();

                SqlCeDataAdapter da = new SqlCeDataAdapter("SELECT st_id, st_carino, st_tutar, st_gonderim,st_aciklama FROM tbalis2008 WHERE st_tarih='" + datesip + "'", DataAccessLayer.Connection());
                da.Fill(dt_satis);
                if (dt_satis.Rows[0]["st_aciklama"].ToString() != "Fatura İptal")
                {
                    satisno = Convert.ToString(dt_satis.Rows[0]["st_id"]);
                    gonderim = Convert.ToChar(dt_satis.Rows[0]["st_gonderim"]);
                    stutar = Convert.ToDecimal(dt_satis.Rows[0]["st_tutar"]);
                    carino = Convert.ToString(dt_satis.Rows[0]["st_carino"]);

                    // The balance drops by the full amount with no st_gonderim test, as in
                    // SilAlis.
                    SqlCeCommand cmd = new SqlCeCommand("UPDATE tbbakiye SET bk_bakiye=bk_bakiye - " + stutar + " WHERE bk_carino=" + carino, DataAccessLayer.Connection());
                    cmd.ExecuteNonQuery();

                    cmd = new SqlCeCommand("DELETE FROM tbodeme2008 WHERE od_izahat='Alış Fatura' AND od_satisno=" + satisno, DataAccessLayer.Connection());
                    cmd.ExecuteNonQuery();

                    da = new SqlCeDataAdapter("SELECT so_urno, so_adet FROM tbstok2008 WHERE so_islemno=" + satisno + " AND so_islemyeri='ALIS'", DataAccessLayer.Connection());
                    da.Fill(dt);

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Stock goes down by each movement's quantity, as in SilAlis.
                        da = new SqlCeDataAdapter("UPDATE tbstokmiktar SET stok_miktar=stok_miktar - " + dt.Rows[i]["so_adet"] + " WHERE stok_urunno=" + dt.Rows[i]["so_urno"], DataAccessLayer.Connection());
                        da.SelectCommand.ExecuteNonQuery();
                    }

                    cmd = new SqlCeCommand("DELETE FROM tbstok2008 WHERE so_islemno=" + satisno + " AND so_islemyeri='ALIS'", DataAccessLayer.Connection());
                    cmd.ExecuteNonQuery();

                    // The invoice and its lines stay; only the description changes.
                    cmd = new SqlCeCommand("UPDATE tbalis2008 SET st_aciklama='Fatura İptal' WHERE st_id=" + satisno, DataAccessLayer.Connection());
                    cmd.ExecuteNonQuery();

                    cmd = new SqlCeCommand("SELECT cr_kod FROM tbcari WHERE cr_no=" + carino, DataAccessLayer.Connection());
                    tools.LogaYaz(DateTime.Now.ToString(), islem + "Alış Fatura İptal", Convert.ToDateTime(datesip).ToString("dd.MM.yy HH:mm:ss") + " tarihli, cari kodu " + cmd.ExecuteScalar().ToString() + " olan müşteriye düzenlenen " + islem + " faturası iptal edildi.");

                    // Reloads whichever of the two lists was showing.
                    if (islem == "Alış")
                        Islemler("Alış");
                    else
                        Islemler("Satıştan İade");

                    datesip = "";
                    MessageBox.Show("Belge iptal edildi.");
                }
                else
                {
                    MessageBox.Show("Bu fatura zaten iptal edilmiştir.", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }
            }
            catch
            {
                MessageBox.Show("Lütfen bir kayıt seçiniz");
            }
        }

        /// <summary>
        /// Builds a text list of every sales, purchase and return invoice, newest first, and shows
        /// it full-screen in txtListeler with the print and close buttons. UNION drops rows that
        /// are identical in all six columns. Only rows of type 'PDA SATIŞ FATURASI' count toward
        /// the sales total; every other type adds to the purchase total, and Fark is sales minus
        /// purchases.
        /// </summary>
        private void mniFaturaListesiYazdir_Click(object sender, System.EventArgs e)
        {
            StringBuilder sbYazdir = new StringBuilder();
            sbYazdir.Append("\r\n");
            sbYazdir.Append(' ', 66).Append(DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString() + "\r\n");
            sbYazdir.Append("\r\n");
            // The title is written twice, the first time ending in a bare carriage return.
            // btnPrint_Click splits only on '\n', so both copies reach the printer as one line
            // with a carriage return between them, and the second copy prints over the first.
            sbYazdir.Append("                 FATURA LİSTESİ\r");
            sbYazdir.Append("                 FATURA LİSTESİ\r\n");
            sbYazdir.Append("\r\n");

            System.Data.DataRowCollection drc = tools.ExecuteCE("SELECT st_tarih, st_belgeturu, st_seribelgeno, st_belgeno, cr_adi, st_tutar FROM tbsatis2008, tbcari WHERE st_carino=cr_no UNION SELECT st_tarih, st_belgeturu, st_seribelgeno, st_belgeno, cr_adi, st_tutar FROM tbalis2008, tbcari WHERE st_carino=cr_no ORDER BY st_tarih DESC");

            sbYazdir.Append(" TARİH       CARİ ADI        BELGE TÜRÜ   BELGE NO   TUTAR\r");
            sbYazdir.Append(" TARİH       CARİ ADI        BELGE TÜRÜ   BELGE NO   TUTAR\r\n");
            sbYazdir.Append("-------- ----------------------------- ------------------- --------- -----------\r\n");

            decimal satislartoplam = new decimal();
            decimal alislartoplam = new decimal();
            foreach (System.Data.DataRow drRow in drc)
            {
                // Each field goes through tools.setString with the width of its column in the
                // dashed header: date 8, name 29, type 19, number 9.
                sbYazdir.Append(tools.setString(Convert.ToString(drRow["st_tarih"]), 8, false, false, "") + " " +
                                tools.setString(Convert.ToString(drRow["cr_adi"]), 29, false, false, "") + " " +
                                tools.setString(Convert.ToString(drRow["st_belgeturu"]), 19, false, false, "") + " " +
                                tools.setString(Convert.ToString(drRow["st_seribelgeno"]) + Convert.ToString(drRow["st_belgeno"]), 9, false, false, "") + " " +
                                tools.setString(Convert.ToString(drRow["st_tutar"]), 10, true, true, ".00") + "\r\n");
                // Sales rows of 500 and purchase rows of 120 give 500.00, 120.00 and a Fark of
                // 380.00.
                if (Convert.ToString(drRow["st_belgeturu"]) == "PDA SATIŞ FATURASI")
                    satislartoplam += Convert.ToDecimal(drRow["st_tutar"]);
                else
                    alislartoplam += Convert.ToDecimal(drRow["st_tutar"]);
            }
            sbYazdir.Append("\r\n").Append(' ', 50).Append("Satış Toplamı: " + tools.setString(Convert.ToString(satislartoplam), 10, true, true, ".00") + "\r\n");
            sbYazdir.Append(' ', 50).Append("Alış Toplamı : " + tools.setString(Convert.ToString(alislartoplam), 10, true, true, ".00") + "\r\n");
            // The difference is printed twice in the same way, the second copy at column 65 over
            // the first.
            sbYazdir.Append(' ', 50).Append("Fark     : " + tools.setString(Convert.ToString(satislartoplam - alislartoplam), 10, true, true, ".00") + "\r");
            sbYazdir.Append(' ', 65).Append(tools.setString(Convert.ToString(satislartoplam - alislartoplam), 10, true, true, ".00") + "\r\n");

            txtListeler.Text = sbYazdir.ToString();

            // The text box covers the working area and uses a fixed-width font so the padded
            // columns line up.
            txtListeler.Top = 0;
            txtListeler.Left = 0;
            txtListeler.Width = Screen.PrimaryScreen.WorkingArea.Width;
            txtListeler.Height = Screen.PrimaryScreen.WorkingArea.Height;
            txtListeler.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular);
            txtListeler.Visible = true;
            btnPrint.Visible = true;
            btnCikis.Visible = true;
            txtListeler.BringToFront();
            btnPrint.BringToFront();
            btnCikis.BringToFront();
            btnPrint.Top = 5;
            btnCikis.Top = 5;
        }

        /// <summary>
        /// Sends txtListeler's text to the serial port named in the registry with 8 data bits, no
        /// parity, one stop bit and 600 ms timeouts, waiting 500 ms after opening. The text is
        /// split into lines on '\n', each passed through tools.Turkcelestir and written with
        /// WriteLine and a 50 ms pause, followed by a form feed. On success the list view is hidden
        /// and cleared, and the finally block closes the port whether printing worked or not.
        /// </summary>
        private void btnPrint_Click(object sender, System.EventArgs e)
        {
            SerialPort sp = new SerialPort();
            sp.PortName = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Mobile Beldelix").GetValue("COMFis", "COM1").ToString();
            sp.BaudRate = Convert.ToInt32(Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Mobile Beldelix").GetValue("BaudRate", "9600"));
            sp.Parity = Parity.None;
            sp.DataBits = 8;
            sp.StopBits = StopBits.One;
            sp.ReadTimeout = 600;
            sp.WriteTimeout = 600;
            try
            {
                sp.Open();
                System.Threading.Thread.Sleep(500);
            }
            catch (Exception ex)
            {
                DataAccessLayer.Belge.Yazdir = false;
                System.Windows.Forms.MessageBox.Show(sp.PortName + " portu açılamıyor. Lütfen yazdırma ayarlarınızı ve bağlantılarınızı kontrol edin.\n\n" + ex.Message, "Yazdırma Hatası!", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                DataAccessLayer.Belge.Yazdir = false;
                // Returning here skips the finally below, which belongs only to the printing
                // block; the port was never opened.
                return;
            }
            try
            {
                // Each piece keeps its '\r', and WriteLine adds the port's NewLine after it.
                string[] liste2 = this.txtListeler.Text.Split('\n');
                foreach (string yaz in liste2)
                {
                    sp.WriteLine(tools.Turkcelestir(yaz));
                    System.Threading.Thread.Sleep(50);
                }
                // Form feed after the last line.
                sp.Write("\f");
                DataAccessLayer.Belge.Yazdir = true;
                btnPrint.Visible = false;
                btnCikis.Visible = false;
                txtListeler.Visible = false;
                txtListeler.Text = "";
            }
            catch (Exception ex)
            {
                DataAccessLayer.Belge.Yazdir = false;
                System.Windows.Forms.MessageBox.Show(sp.PortName + " portu açıldı fakat yazdırma esnasında aşağıdaki hatayla karşılaşıldı:\n\n" + ex.Message, "Yazdırma Hatası!", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
            }
            finally
            {
                try
                {
                    if (sp.IsOpen)
                    {
                        sp.Close();
                    }
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(sp.PortName + " portu açıldı fakat kapatılamadı. Port kapatma esnasında aşağıdaki hatayla karşılaşıldı:\n\n" + ex.Message, "Port Hatası!", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                }
            }
        }

        /// <summary>
        /// Builds a text list of every cash-box row that has a customer and shows it the same way
        /// as the invoice list. Rows whose ka_durum starts with 'G' add to the collection total and
        /// all others to the payment total. Kalan is the difference, printed twice as in the
        /// invoice list, with the second copy at column 60. A 'G' row of 100 and another of 30 give
        /// 100.00, 30.00 and 70.00.
        /// </summary>
        private void mniTahsilatListesiYazdir_Click(object sender, System.EventArgs e)
        {
            StringBuilder sbYazdir = new StringBuilder();
            sbYazdir.Append("\r\n");
            sbYazdir.Append(' ', 66).Append(DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString() + "\r\n");
            sbYazdir.Append("\r\n");
            sbYazdir.Append("                TAHSİLAT LİSTESİ\r");
            sbYazdir.Append("                TAHSİLAT LİSTESİ\r\n");
            sbYazdir.Append("\r\n");

            System.Data.DataRowCollection drc = tools.ExecuteCE("SELECT ka_tarih, ka_islemad, cr_adi, ka_miktar, ka_durum, ka_aciklama, ka_parabirim FROM tbkasa2008, tbcari WHERE ka_carino=cr_no");

            sbYazdir.Append(" TARİH      CARİ ADI       BELGE TÜRÜ     TUTAR    AÇIKLAMA\r");
            sbYazdir.Append(" TARİH      CARİ ADI       BELGE TÜRÜ     TUTAR    AÇIKLAMA\r\n");
            sbYazdir.Append("-------- ------------------------ ------------------- ----------- --------------\r\n");

            decimal tahsilat = new decimal();
            decimal tediye = new decimal();
            foreach (System.Data.DataRow drRow in drc)
            {
                // Each field goes through tools.setString with its column width: date 8, name 24,
                // type 19, amount 8, currency 2, description 14.
                sbYazdir.Append(tools.setString(Convert.ToString(drRow["ka_tarih"]), 8, false, false, "") + " " +
                                tools.setString(Convert.ToString(drRow["cr_adi"]), 24, false, false, "") + " " +
                                tools.setString(Convert.ToString(drRow["ka_islemad"]), 19, false, false, "") + " " +
                                tools.setString(Convert.ToString(drRow["ka_miktar"]), 8, true, true, ".00") + " " +
                                tools.setString(Convert.ToString(drRow["ka_parabirim"]), 2, false, false, "") + " " +
                                tools.setString(Convert.ToString(drRow["ka_aciklama"]), 14, false, false, "") + "\r\n");
                if (Convert.ToString(drRow["ka_durum"]).Substring(0, 1) == "G")
                    tahsilat += Convert.ToDecimal(drRow["ka_miktar"]);
                else
                    tediye += Convert.ToDecimal(drRow["ka_miktar"]);
            }
            sbYazdir.Append("\r\n").Append(' ', 50).Append("Tahsilat: " + tools.setString(Convert.ToString(tahsilat), 10, true, true, ".00") + "\r\n");
            sbYazdir.Append(' ', 50).Append("Tediye : " + tools.setString(Convert.ToString(tediye), 10, true, true, ".00") + "\r\n");
            sbYazdir.Append(' ', 50).Append("Kalan  : " + tools.setString(Convert.ToString(tahsilat - tediye), 10, true, true, ".00") + "\r");
            sbYazdir.Append(' ', 60).Append(tools.setString(Convert.ToString(tahsilat - tediye), 10, true, true, ".00") + "\r\n");

            txtListeler.Text = sbYazdir.ToString();

            txtListeler.Top = 0;
            txtListeler.Left = 0;
            txtListeler.Width = Screen.PrimaryScreen.WorkingArea.Width;
            txtListeler.Height = Screen.PrimaryScreen.WorkingArea.Height;
            txtListeler.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular);
            txtListeler.Visible = true;
            btnPrint.Visible = true;
            btnCikis.Visible = true;
            txtListeler.BringToFront();
            btnPrint.BringToFront();
            btnCikis.BringToFront();
            btnPrint.Top = 5;
            btnCikis.Top = 5;
        }

        /// <summary>
        /// Shows or hides the summary panel, using the parent menu item's text as the toggle state.
        /// While the panel is shown the text reads 'Geri'; hiding sets it to 'Satış Raporu', which
        /// the next click treats as hidden. Showing docks the panel over the form, disables
        /// menuItem1 and recomputes the figures.
        /// </summary>
        private void mniOzetSatisRaporu_Click(object sender, System.EventArgs e)
        {
            if (menuItem4.Text.Equals("Geri") == false)
            {
                panel2.Visible = true;
                panel2.Dock = DockStyle.Fill;
                panel2.BringToFront();
                menuItem4.Text = "Geri";
                menuItem1.Enabled = false;
                GenelSatisRaporu();
            }
            else
            {
                menuItem4.Text = "Satış Raporu";
                panel2.Dock = DockStyle.None;
                panel2.SendToBack();
                menuItem1.Enabled = true;
                panel2.Visible = false;
            }
        }

        /// <summary>
        /// Closes the list view and clears its text, so a later print from btnPrint_Click has
        /// nothing left over.
        /// </summary>
        private void btnCikis_Click(object sender, System.EventArgs e)
        {
            txtListeler.Text = "";
            txtListeler.Visible = false;
            btnPrint.Visible = false;
            btnCikis.Visible = false;
        }

        /// <summary>
        /// Remembers tab 0 and copies the selected cash row's customer name and timestamp into
        /// shared state for edit and delete. With no visible rows, nothing is copied and the
        /// earlier values stay.
        /// </summary>
        private void dgNakit_CurrentCellChanged(object sender, System.EventArgs e)
        {
            tabpage = 0;
            if (dgNakit.VisibleRowCount > 0)
            {
                DataAccessLayer.Cari.GerekliBilgiler["cr_adi"] = dgNakit[dgNakit.CurrentCell.RowNumber, 1].ToString();
                datesip = string.Format("{0:yyyy-MM-dd HH:mm:ss}", this.dgNakit[this.dgNakit.CurrentCell.RowNumber, 0]);
            }
        }

        /// <summary>
        /// Tab 2; the Çek grid has the customer in column 2, after the Çek No column.
        /// </summary>
        private void dgCek_CurrentCellChanged(object sender, System.EventArgs e)
        {
            tabpage = 2;
            if (dgCek.VisibleRowCount > 0)
            {
                DataAccessLayer.Cari.GerekliBilgiler["cr_adi"] = dgCek[dgCek.CurrentCell.RowNumber, 2].ToString();
                datesip = string.Format("{0:yyyy-MM-dd HH:mm:ss}", this.dgCek[this.dgCek.CurrentCell.RowNumber, 0]);
            }
        }

        /// <summary>
        /// Tab 1; the card grid has the customer in column 1.
        /// </summary>
        private void dgKredi_CurrentCellChanged(object sender, System.EventArgs e)
        {
            tabpage = 1;
            if (dgKredi.VisibleRowCount > 0)
            {
                DataAccessLayer.Cari.GerekliBilgiler["cr_adi"] = dgKredi[dgKredi.CurrentCell.RowNumber, 1].ToString();
                datesip = string.Format("{0:yyyy-MM-dd HH:mm:ss}", this.dgKredi[this.dgKredi.CurrentCell.RowNumber, 0]);
            }
        }

        /// <summary>
        /// Tab 3; the Senet grid has the customer in column 2, after the Senet No column.
        /// </summary>
        private void dgSenet_CurrentCellChanged(object sender, System.EventArgs e)
        {
            tabpage = 3;
            if (dgSenet.VisibleRowCount > 0)
            {
                DataAccessLayer.Cari.GerekliBilgiler["cr_adi"] = dgSenet[dgSenet.CurrentCell.RowNumber, 2].ToString();
                datesip = string.Format("{0:yyyy-MM-dd HH:mm:ss}", this.dgSenet[this.dgSenet.CurrentCell.RowNumber, 0]);
            }
        }

        /// <summary>
        /// Both document grids share DocumentClicked; dgSatis gets its handler in Islemler when it
        /// is created.
        /// </summary>
        private void dgSiparis_CurrentCellChanged(object sender, System.EventArgs e)
        {
            DocumentClicked(dgSiparis);
        }

        private void dgSatis_CurrentCellChanged(object sender, System.EventArgs e)
        {
            DocumentClicked(dgSatis);
        }

        /// <summary>
        /// Copies the selected row's customer name, timestamp and document number into shared state
        /// for the menu actions. Both grids have the customer name in column 3.
        /// </summary>
        private void DocumentClicked(DataGrid _dg)
        {
            int nameNumber = 3;
            int total = 0;
            try
            {
                // Cuts the name before ' ['. For 'Cari A [Merkez]' the '[' is at index 7, so total
                // is 6 and the name is 'Cari A'. With no '[' IndexOf gives -1, total is -2 and the
                // whole text is used; the same happens when '[' is at index 0 or 1.
                total = _dg[_dg.CurrentCell.RowNumber, nameNumber].ToString().IndexOf('[') - 1;
                if (total < 1)
                    total = _dg[_dg.CurrentCell.RowNumber, nameNumber].ToString().Length;

                DataAccessLayer.Cari.GerekliBilgiler["cr_adi"] = _dg[_dg.CurrentCell.RowNumber, nameNumber].ToString().Substring(0, total);
                // Column 1, two columns before the name, holds the timestamp, formatted for the
                // queries that find the record by date.
                datesip = string.Format("{0:yyyy-MM-dd HH:mm:ss}", _dg[_dg.CurrentCell.RowNumber, nameNumber - 2]);
                // The signed id. Convert.ToInt16 throws for values outside -32768 to 32767, and
                // the catch then returns after the name and timestamp were already copied; any
                // other failure, such as no current row, also skips the branch lookup.
                islemno = Convert.ToInt16(_dg[_dg.CurrentCell.RowNumber, 0].ToString());
            }
            catch { return; }

            // Text between the brackets, which is the branch name. When there is none, carisube_id
            // keeps whatever it held before.
            string _subeListe = tools.Between(_dg[_dg.CurrentCell.RowNumber, nameNumber].ToString(), "[", "]");
            if (_subeListe.Length != 0)
            {
                // Finds the branch id by branch name and customer name, doubling quotes in both.
                DataAccessLayer.Cari.GerekliBilgiler["carisube_id"] = tools.ExecuteScalarCE(("SELECT COALESCE(cs_id, 0) as carisube_id FROM " + tools.Tables.CariSube + ",tbcari WHERE cs_sube='" + _subeListe.Replace("'", "''") + "' AND cs_crno=cr_no AND cr_adi='" + Convert.ToString(DataAccessLayer.Cari.GerekliBilgiler["cr_adi"]).Replace("'", "''") + "'"));
            }
        }

        /// <summary>
        /// The focus handlers rerun the selection copy, so moving between grids updates the shared
        /// customer name and timestamp even when the current cell does not change.
        /// </summary>
        private void dgNakit_GotFocus(object sender, System.EventArgs e)
        {
            dgNakit_CurrentCellChanged(sender, e);
        }

        private void dgCek_GotFocus(object sender, System.EventArgs e)
        {
            dgCek_CurrentCellChanged(sender, e);
        }

        private void dgKredi_GotFocus(object sender, System.EventArgs e)
        {
            dgKredi_CurrentCellChanged(sender, e);
        }

        private void dgSenet_GotFocus(object sender, System.EventArgs e)
        {
            dgSenet_CurrentCellChanged(sender, e);
        }

        private void dgSiparis_GotFocus(object sender, System.EventArgs e)
        {
            dgSiparis_CurrentCellChanged(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Full-screen text view for the invoice and collection lists; it stays hidden and 17 by 17
        /// pixels until a list builder sizes and shows it.
        /// </summary>
        private System.Windows.Forms.TextBox txtListeler;
        /// <summary>
        /// Sends the shown list to the serial printer; visible only while a list is shown.
        /// </summary>
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.MenuItem mniOzetSatisRaporu;
        /// <summary>
        /// Closes the list view.
        /// </summary>
        private System.Windows.Forms.Button btnCikis;

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.mniBelgeyiIptalEt = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.mniFaturaListesi = new System.Windows.Forms.MenuItem();
            this.mniTahsilatListesi = new System.Windows.Forms.MenuItem();
            this.mniOzetSatisRaporu = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.dgSiparis = new System.Windows.Forms.DataGrid();
            this.cbBelgeTuru = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblSatis = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblCiro = new System.Windows.Forms.Label();
            this.lblToplam = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.dgNakit = new System.Windows.Forms.DataGrid();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.dgKredi = new System.Windows.Forms.DataGrid();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.dgCek = new System.Windows.Forms.DataGrid();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.dgSenet = new System.Windows.Forms.DataGrid();
            this.lblTop2 = new System.Windows.Forms.Label();
            this.lblTop = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.lblSatislar = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label11 = new System.Windows.Forms.Label();
            this.btnYazdir = new System.Windows.Forms.Button();
            this.lblalis = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.lblSiparis = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.lblTahTop = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.lblsenet = new System.Windows.Forms.Label();
            this.lblcek = new System.Windows.Forms.Label();
            this.lblkart = new System.Windows.Forms.Label();
            this.lblNakitTutar = new System.Windows.Forms.Label();
            this.lblIade = new System.Windows.Forms.Label();
            this.txtListeler = new System.Windows.Forms.TextBox();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnCikis = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItem1);
            this.mainMenu1.MenuItems.Add(this.menuItem5);
            // 
            // menuItem1
            // 
            this.menuItem1.MenuItems.Add(this.menuItem2);
            this.menuItem1.MenuItems.Add(this.menuItem3);
            this.menuItem1.MenuItems.Add(this.mniBelgeyiIptalEt);
            this.menuItem1.MenuItems.Add(this.menuItem6);
            this.menuItem1.MenuItems.Add(this.menuItem7);
            this.menuItem1.MenuItems.Add(this.menuItem4);
            this.menuItem1.Text = "Menü";
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "Belgeyi Görüntüle";
            this.menuItem2.Click += new System.EventHandler(this.mniBelgeyiGoruntule_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Text = "Belgede Değişiklik";
            this.menuItem3.Click += new System.EventHandler(this.mniBelgedeDegisiklik_Click);
            // 
            // mniBelgeyiIptalEt
            // 
            this.mniBelgeyiIptalEt.Text = "Belgeyi İptal Et";
            this.mniBelgeyiIptalEt.Click += new System.EventHandler(this.mniBelgeyiIptalEt_Click);
            // 
            // menuItem6
            // 
            this.menuItem6.Text = "Belgeyi Sil";
            this.menuItem6.Click += new System.EventHandler(this.mniBelgeyiSil_Click);
            // 
            // menuItem7
            // 
            this.menuItem7.Text = "-";
            // 
            // menuItem4
            // 
            this.menuItem4.MenuItems.Add(this.mniFaturaListesi);
            this.menuItem4.MenuItems.Add(this.mniTahsilatListesi);
            this.menuItem4.MenuItems.Add(this.mniOzetSatisRaporu);
            this.menuItem4.Text = "Satış Raporları";
            // 
            // mniFaturaListesi
            // 
            this.mniFaturaListesi.Text = "Fatura Listesi";
            this.mniFaturaListesi.Click += new System.EventHandler(this.mniFaturaListesiYazdir_Click);
            // 
            // mniTahsilatListesi
            // 
            this.mniTahsilatListesi.Text = "Tahsilat Listesi";
            this.mniTahsilatListesi.Click += new System.EventHandler(this.mniTahsilatListesiYazdir_Click);
            // 
            // mniOzetSatisRaporu
            // 
            this.mniOzetSatisRaporu.Text = "Özet Satış Raporu";
            this.mniOzetSatisRaporu.Click += new System.EventHandler(this.mniOzetSatisRaporu_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.Text = "Geri";
            this.menuItem5.Click += new System.EventHandler(this.mniGeri_Click);
            // 
            // dgSiparis
            // 
            this.dgSiparis.BackgroundColor = System.Drawing.Color.White;
            this.dgSiparis.Location = new System.Drawing.Point(0, 54);
            this.dgSiparis.Name = "dgSiparis";
            this.dgSiparis.Size = new System.Drawing.Size(240, 163);
            this.dgSiparis.TabIndex = 0;
            this.dgSiparis.CurrentCellChanged += new System.EventHandler(this.dgSiparis_CurrentCellChanged);
            this.dgSiparis.GotFocus += new System.EventHandler(this.dgSiparis_GotFocus);
            // 
            // cbBelgeTuru
            // 
            this.cbBelgeTuru.Items.Add("Siparişler");
            this.cbBelgeTuru.Items.Add("Satışlar");
            this.cbBelgeTuru.Items.Add("Alış");
            this.cbBelgeTuru.Items.Add("Satıştan İade");
            this.cbBelgeTuru.Items.Add("Tahsilatlar");
            this.cbBelgeTuru.Location = new System.Drawing.Point(92, 18);
            this.cbBelgeTuru.Name = "cbBelgeTuru";
            this.cbBelgeTuru.Size = new System.Drawing.Size(131, 22);
            this.cbBelgeTuru.TabIndex = 1;
            this.cbBelgeTuru.SelectedValueChanged += new System.EventHandler(this.cbBelgeTuru_SelectedValueChanged);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(14, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 21);
            this.label1.Text = "Belge Türü";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblSatis);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.lblCiro);
            this.panel1.Controls.Add(this.lblToplam);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.tabControl1);
            this.panel1.Location = new System.Drawing.Point(0, 54);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 163);
            // 
            // lblSatis
            // 
            this.lblSatis.Location = new System.Drawing.Point(92, 224);
            this.lblSatis.Name = "lblSatis";
            this.lblSatis.Size = new System.Drawing.Size(72, 18);
            this.lblSatis.Text = "Toplam ";
            this.lblSatis.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(3, 224);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(72, 18);
            this.label5.Text = "Satışlar";
            // 
            // lblCiro
            // 
            this.lblCiro.Location = new System.Drawing.Point(92, 243);
            this.lblCiro.Name = "lblCiro";
            this.lblCiro.Size = new System.Drawing.Size(72, 18);
            this.lblCiro.Text = "Toplam ";
            this.lblCiro.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblToplam
            // 
            this.lblToplam.Location = new System.Drawing.Point(92, 204);
            this.lblToplam.Name = "lblToplam";
            this.lblToplam.Size = new System.Drawing.Size(72, 18);
            this.lblToplam.Text = "Toplam ";
            this.lblToplam.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(3, 245);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(72, 18);
            this.label3.Text = "Günlük Ciro";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(3, 204);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 18);
            this.label2.Text = "Toplam ";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(240, 163);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.dgNakit);
            this.tabPage1.Location = new System.Drawing.Point(0, 0);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(240, 140);
            this.tabPage1.Text = "Nakit";
            // 
            // dgNakit
            // 
            this.dgNakit.BackgroundColor = System.Drawing.Color.White;
            this.dgNakit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgNakit.Location = new System.Drawing.Point(0, 0);
            this.dgNakit.Name = "dgNakit";
            this.dgNakit.Size = new System.Drawing.Size(240, 140);
            this.dgNakit.TabIndex = 0;
            this.dgNakit.CurrentCellChanged += new System.EventHandler(this.dgNakit_CurrentCellChanged);
            this.dgNakit.GotFocus += new System.EventHandler(this.dgNakit_GotFocus);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.dgKredi);
            this.tabPage2.Location = new System.Drawing.Point(0, 0);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(232, 137);
            this.tabPage2.Text = "Kredi Kartı";
            // 
            // dgKredi
            // 
            this.dgKredi.BackgroundColor = System.Drawing.Color.White;
            this.dgKredi.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgKredi.Location = new System.Drawing.Point(0, 0);
            this.dgKredi.Name = "dgKredi";
            this.dgKredi.Size = new System.Drawing.Size(232, 137);
            this.dgKredi.TabIndex = 1;
            this.dgKredi.CurrentCellChanged += new System.EventHandler(this.dgKredi_CurrentCellChanged);
            this.dgKredi.GotFocus += new System.EventHandler(this.dgKredi_GotFocus);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.dgCek);
            this.tabPage3.Location = new System.Drawing.Point(0, 0);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(232, 137);
            this.tabPage3.Text = "Çek";
            // 
            // dgCek
            // 
            this.dgCek.BackgroundColor = System.Drawing.Color.White;
            this.dgCek.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgCek.Location = new System.Drawing.Point(0, 0);
            this.dgCek.Name = "dgCek";
            this.dgCek.Size = new System.Drawing.Size(232, 137);
            this.dgCek.TabIndex = 1;
            this.dgCek.CurrentCellChanged += new System.EventHandler(this.dgCek_CurrentCellChanged);
            this.dgCek.GotFocus += new System.EventHandler(this.dgCek_GotFocus);
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.dgSenet);
            this.tabPage4.Location = new System.Drawing.Point(0, 0);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(232, 137);
            this.tabPage4.Text = "Senet";
            // 
            // dgSenet
            // 
            this.dgSenet.BackgroundColor = System.Drawing.Color.White;
            this.dgSenet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgSenet.Location = new System.Drawing.Point(0, 0);
            this.dgSenet.Name = "dgSenet";
            this.dgSenet.Size = new System.Drawing.Size(232, 137);
            this.dgSenet.TabIndex = 1;
            this.dgSenet.CurrentCellChanged += new System.EventHandler(this.dgSenet_CurrentCellChanged);
            this.dgSenet.GotFocus += new System.EventHandler(this.dgSenet_GotFocus);
            // 
            // lblTop2
            // 
            this.lblTop2.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.lblTop2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblTop2.Location = new System.Drawing.Point(6, 436);
            this.lblTop2.Name = "lblTop2";
            this.lblTop2.Size = new System.Drawing.Size(56, 16);
            this.lblTop2.Text = "TOPLAM";
            this.lblTop2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblTop
            // 
            this.lblTop.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.lblTop.Location = new System.Drawing.Point(68, 436);
            this.lblTop.Name = "lblTop";
            this.lblTop.Size = new System.Drawing.Size(68, 16);
            this.lblTop.Text = "0.00";
            this.lblTop.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.FromArgb(1, 139, 198);
            this.label4.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label4.Location = new System.Drawing.Point(4, 37);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(101, 20);
            this.label4.Text = "Satış Fatura";
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.FromArgb(1, 139, 198);
            this.label6.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label6.Location = new System.Drawing.Point(4, 59);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(101, 20);
            this.label6.Text = "Satıştan İade";
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.FromArgb(1, 139, 198);
            this.label7.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label7.Location = new System.Drawing.Point(4, 128);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(101, 20);
            this.label7.Text = "Nakit";
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.FromArgb(1, 139, 198);
            this.label8.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label8.Location = new System.Drawing.Point(4, 150);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(101, 20);
            this.label8.Text = "Kredi Kartı";
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.FromArgb(1, 139, 198);
            this.label9.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label9.Location = new System.Drawing.Point(4, 172);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(101, 20);
            this.label9.Text = "Çek";
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.FromArgb(1, 139, 198);
            this.label10.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label10.Location = new System.Drawing.Point(4, 194);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(101, 20);
            this.label10.Text = "Senet";
            // 
            // lblSatislar
            // 
            this.lblSatislar.BackColor = System.Drawing.Color.FromArgb(139, 136, 132);
            this.lblSatislar.Location = new System.Drawing.Point(109, 37);
            this.lblSatislar.Name = "lblSatislar";
            this.lblSatislar.Size = new System.Drawing.Size(122, 20);
            this.lblSatislar.Text = "0.00";
            this.lblSatislar.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(117, 192, 225);
            this.panel2.Controls.Add(this.label11);
            this.panel2.Controls.Add(this.btnYazdir);
            this.panel2.Controls.Add(this.lblalis);
            this.panel2.Controls.Add(this.label16);
            this.panel2.Controls.Add(this.lblSiparis);
            this.panel2.Controls.Add(this.label12);
            this.panel2.Controls.Add(this.lblTahTop);
            this.panel2.Controls.Add(this.label15);
            this.panel2.Controls.Add(this.lblsenet);
            this.panel2.Controls.Add(this.lblcek);
            this.panel2.Controls.Add(this.lblkart);
            this.panel2.Controls.Add(this.lblNakitTutar);
            this.panel2.Controls.Add(this.lblIade);
            this.panel2.Controls.Add(this.lblSatislar);
            this.panel2.Controls.Add(this.label10);
            this.panel2.Controls.Add(this.label9);
            this.panel2.Controls.Add(this.label8);
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(638, 455);
            this.panel2.Visible = false;
            // 
            // label11
            // 
            this.label11.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label11.Location = new System.Drawing.Point(29, 7);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(181, 25);
            this.label11.Text = "GÜNLÜK SATIŞ RAPORU";
            this.label11.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnYazdir
            // 
            this.btnYazdir.Location = new System.Drawing.Point(159, 242);
            this.btnYazdir.Name = "btnYazdir";
            this.btnYazdir.Size = new System.Drawing.Size(72, 20);
            this.btnYazdir.TabIndex = 19;
            this.btnYazdir.Text = "Yazdır";
            this.btnYazdir.Click += new System.EventHandler(this.btnYazdir_Click);
            // 
            // lblalis
            // 
            this.lblalis.BackColor = System.Drawing.Color.FromArgb(139, 136, 132);
            this.lblalis.Location = new System.Drawing.Point(109, 103);
            this.lblalis.Name = "lblalis";
            this.lblalis.Size = new System.Drawing.Size(122, 20);
            this.lblalis.Text = "0.00";
            this.lblalis.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label16
            // 
            this.label16.BackColor = System.Drawing.Color.FromArgb(1, 139, 198);
            this.label16.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label16.Location = new System.Drawing.Point(4, 103);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(101, 20);
            this.label16.Text = "Alış Fatura";
            // 
            // lblSiparis
            // 
            this.lblSiparis.BackColor = System.Drawing.Color.FromArgb(139, 136, 132);
            this.lblSiparis.Location = new System.Drawing.Point(109, 81);
            this.lblSiparis.Name = "lblSiparis";
            this.lblSiparis.Size = new System.Drawing.Size(122, 20);
            this.lblSiparis.Text = "0.00";
            this.lblSiparis.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label12
            // 
            this.label12.BackColor = System.Drawing.Color.FromArgb(1, 139, 198);
            this.label12.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label12.Location = new System.Drawing.Point(4, 81);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(101, 20);
            this.label12.Text = "Satış Sipariş";
            // 
            // lblTahTop
            // 
            this.lblTahTop.BackColor = System.Drawing.Color.FromArgb(139, 136, 132);
            this.lblTahTop.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lblTahTop.Location = new System.Drawing.Point(109, 219);
            this.lblTahTop.Name = "lblTahTop";
            this.lblTahTop.Size = new System.Drawing.Size(122, 20);
            this.lblTahTop.Text = "0.00";
            this.lblTahTop.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label15
            // 
            this.label15.BackColor = System.Drawing.Color.FromArgb(1, 139, 198);
            this.label15.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label15.Location = new System.Drawing.Point(4, 219);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(101, 20);
            this.label15.Text = "Tahsilat Top.";
            // 
            // lblsenet
            // 
            this.lblsenet.BackColor = System.Drawing.Color.FromArgb(139, 136, 132);
            this.lblsenet.Location = new System.Drawing.Point(109, 194);
            this.lblsenet.Name = "lblsenet";
            this.lblsenet.Size = new System.Drawing.Size(122, 20);
            this.lblsenet.Text = "0.00";
            this.lblsenet.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblcek
            // 
            this.lblcek.BackColor = System.Drawing.Color.FromArgb(139, 136, 132);
            this.lblcek.Location = new System.Drawing.Point(109, 172);
            this.lblcek.Name = "lblcek";
            this.lblcek.Size = new System.Drawing.Size(122, 20);
            this.lblcek.Text = "0.00";
            this.lblcek.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblkart
            // 
            this.lblkart.BackColor = System.Drawing.Color.FromArgb(139, 136, 132);
            this.lblkart.Location = new System.Drawing.Point(109, 150);
            this.lblkart.Name = "lblkart";
            this.lblkart.Size = new System.Drawing.Size(122, 20);
            this.lblkart.Text = "0.00";
            this.lblkart.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblNakitTutar
            // 
            this.lblNakitTutar.BackColor = System.Drawing.Color.FromArgb(139, 136, 132);
            this.lblNakitTutar.Location = new System.Drawing.Point(109, 128);
            this.lblNakitTutar.Name = "lblNakitTutar";
            this.lblNakitTutar.Size = new System.Drawing.Size(122, 20);
            this.lblNakitTutar.Text = "0.00";
            this.lblNakitTutar.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblIade
            // 
            this.lblIade.BackColor = System.Drawing.Color.FromArgb(139, 136, 132);
            this.lblIade.Location = new System.Drawing.Point(109, 59);
            this.lblIade.Name = "lblIade";
            this.lblIade.Size = new System.Drawing.Size(122, 20);
            this.lblIade.Text = "0.00";
            this.lblIade.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtListeler
            // 
            this.txtListeler.BackColor = System.Drawing.SystemColors.Info;
            this.txtListeler.Location = new System.Drawing.Point(6, 0);
            this.txtListeler.Multiline = true;
            this.txtListeler.Name = "txtListeler";
            this.txtListeler.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.txtListeler.Size = new System.Drawing.Size(17, 17);
            this.txtListeler.TabIndex = 41;
            this.txtListeler.Visible = false;
            this.txtListeler.WordWrap = false;
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new System.Drawing.Point(2, 2);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(49, 21);
            this.btnPrint.TabIndex = 49;
            this.btnPrint.Text = "&Yazdır";
            this.btnPrint.Visible = false;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnCikis
            // 
            this.btnCikis.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnCikis.Location = new System.Drawing.Point(619, 2);
            this.btnCikis.Name = "btnCikis";
            this.btnCikis.Size = new System.Drawing.Size(17, 21);
            this.btnCikis.TabIndex = 56;
            this.btnCikis.Text = "&X";
            this.btnCikis.Visible = false;
            this.btnCikis.Click += new System.EventHandler(this.btnCikis_Click);
            // 
            // frmBelgeler
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(117, 192, 225);
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Controls.Add(this.btnCikis);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.txtListeler);
            this.Controls.Add(this.lblTop);
            this.Controls.Add(this.lblTop2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbBelgeTuru);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.dgSiparis);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(0, 0);
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "frmBelgeler";
            this.Text = "Belgeler";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmBelgeler_Load);
            this.panel1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
