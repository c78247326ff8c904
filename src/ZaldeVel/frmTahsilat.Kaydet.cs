/*
 * Kaydet writes each filled section of the form (Nakit, Kredi Kartı, Çek, Senet) as a set of
 * linked rows, and adds that amount to the current cari's tbbakiye balance. Each section runs only
 * when its own amount box holds a non-zero-looking value, and several sections can run in one
 * call. Within a section, the next id of the main table is taken first. Then the main row is
 * inserted, followed by tbodeme2008 and tbkasa2008 rows that point back to it through od_satisno
 * and ka_stno. Bakiye is then called and a log line is written. When
 * DataAccessLayer.Belge.Guncelle is true, each section first deletes the rows of the document held
 * in DataAccessLayer.Belge.dtTahsilat and subtracts its old amount from the balance, so saving an
 * edit replaces the old entry instead of adding a second one.
 */
using System.Windows.Forms;
using System;
using System.Data.SqlServerCe;

namespace ZaldeVel
{
    #region Class: frmTahsilat

    public partial class frmTahsilat : Form
    {
        #region Methods

        /// <summary>
        /// Runs the sections in the fixed order Nakit, Kredi Kartı, Çek, Senet, each independent of
        /// the others. It shares the daTahsilat adapter and the numbering fields (nakitno, odemeno,
        /// kasano) and rate fields (parite, kuradi, kur, ckuradi, skuradi, skur) with the rest of
        /// the class. Every SQL statement is built as a SqlCeDataAdapter and run through its
        /// SelectCommand, even deletes, inserts and updates.
        /// </summary>
        private void Kaydet()
        {
            // KPno is the new tbkredikart2008 number; it is reused as od_satisno, ka_stno,
            // bh_onaykodu and bh_islemno so those rows can be traced back to the card row.
            int KPno;
            string GNakitNo;
            int banka;

            // Empty or all-zero input skips the section. For example, "0.00" trims to "0." then
            // "0" then "", so it is skipped, while "10.00" trims to "10." then "10" then "1" and
            // runs. Text that passes but is not a number throws later in Convert.ToDecimal.
            if (txtOdenen.Text != string.Empty && txtOdenen.Text.TrimEnd('0').TrimEnd('.').TrimEnd('0') != string.Empty)
            {
                // COALESCE(MAX(nk_no)+1,1) gives 1 on an empty table and max+1 otherwise, e.g. 41
                // becomes 42. It is read before the update deletes, so a removed old row never
                // hands its number back within this call.
                daTahsilat = new SqlCeDataAdapter("SELECT COALESCE(MAX(nk_no)+1,1) FROM tbnakit2008", DataAccessLayer.Connection());
                nakitno = Convert.ToInt32(daTahsilat.SelectCommand.ExecuteScalar());
                // Update mode undoes the document loaded into dtTahsilat before the new rows are
                // written; the subtraction below must run before the addition further down so the
                // balance ends at old minus old plus new.
                if (DataAccessLayer.Belge.Guncelle == true)
                {
                    // Each reversal step has its own empty catch, so a missing row or column in
                    // dtTahsilat, or a failing statement, skips only that step and the save
                    // continues.
                    try
                    {
                        // The old row is matched by both number and nk_izahat; single quotes in
                        // the text are doubled so the literal stays well formed.
                        daTahsilat = new SqlCeDataAdapter("DELETE FROM tbnakit2008 WHERE nk_no=" + DataAccessLayer.Belge.dtTahsilat.Rows[0]["nk_no"] + " AND nk_izahat='" + DataAccessLayer.Belge.dtTahsilat.Rows[0]["nk_izahat"].ToString().Replace("'", "''") + "'", DataAccessLayer.Connection());
                        daTahsilat.SelectCommand.ExecuteNonQuery();
                    }
                    catch { }

                    try
                    {
                        // The Nakit path also removes the document's old tbkredikart2008 row, so
                        // an edited document keeps no card row from before.
                        daTahsilat = new SqlCeDataAdapter("DELETE FROM tbkredikart2008 WHERE kk_no=" + DataAccessLayer.Belge.dtTahsilat.Rows[0]["kk_no"] + " AND kk_izahat='" + DataAccessLayer.Belge.dtTahsilat.Rows[0]["kk_izahat"].ToString().Replace("'", "''") + "'", DataAccessLayer.Connection());
                        daTahsilat.SelectCommand.ExecuteNonQuery();
                    }
                    catch { }

                    try
                    {
                        // tbodeme2008 rows are tied to a Nakit row by od_satisno = nk_no and
                        // od_izahat = nk_izahat; the inserts below write nakitno and 'Nakit
                        // Tahsilat' into both places, which is what lets this delete find them on
                        // a later edit.
                        daTahsilat = new SqlCeDataAdapter("DELETE FROM tbodeme2008 WHERE od_satisno=" + DataAccessLayer.Belge.dtTahsilat.Rows[0]["nk_no"] + " AND od_izahat='" + DataAccessLayer.Belge.dtTahsilat.Rows[0]["nk_izahat"].ToString().Replace("'", "''") + "'", DataAccessLayer.Connection());
                        daTahsilat.SelectCommand.ExecuteNonQuery();
                    }
                    catch { }

                    try
                    {
                        // tbkasa2008 rows are found the same way, through ka_stno and ka_islemad.
                        daTahsilat = new SqlCeDataAdapter("DELETE FROM tbkasa2008 WHERE ka_stno=" + DataAccessLayer.Belge.dtTahsilat.Rows[0]["nk_no"] + " AND ka_islemad='" + DataAccessLayer.Belge.dtTahsilat.Rows[0]["nk_izahat"].ToString().Replace("'", "''") + "'", DataAccessLayer.Connection());
                        daTahsilat.SelectCommand.ExecuteNonQuery();
                    }
                    catch { }

                    try
                    {
                        // Subtracts the old nk_tutar from the balance row of the old nk_carino.
                        // Example: balance 1000, old 150, new 200 gives 850 here and 1050 after
                        // the addition below.
                        daTahsilat = new SqlCeDataAdapter("UPDATE tbbakiye SET bk_bakiye=bk_bakiye - " + Convert.ToDecimal(DataAccessLayer.Belge.dtTahsilat.Rows[0]["nk_tutar"]) + " WHERE bk_carino='" + DataAccessLayer.Belge.dtTahsilat.Rows[0]["nk_carino"].ToString().Replace("'", "''") + "'", DataAccessLayer.Connection());
                        daTahsilat.SelectCommand.ExecuteNonQuery();
                    }
                    catch { }
                }
                // A second check on txtNakitTutar; nakitno has already been taken above even when
                // this block is skipped.
                if (txtNakitTutar.Text != string.Empty && txtNakitTutar.Text.TrimEnd('0').TrimEnd('.').TrimEnd('0') != string.Empty)
                {
                    // nk_tutar is txtNakitTutar in the cari currency cr_doviz at parite, while
                    // nk_tutarson is txtOdenen in kuradi at txtKur. Both dates come from
                    // txtNTarih, the document number is textBox9 + "-" + textBox5, and nk_izahat
                    // is the literal the update deletes look for.
                    daTahsilat = new SqlCeDataAdapter("INSERT INTO tbnakit2008 (nk_no, nk_satisno, nk_belgeno, nk_tutar, nk_tutarbirim, nk_tutarkur, nk_tutarson, nk_tutarsonbirim, nk_tutarsonkur, nk_islemtarih, nk_vadetarih, nk_odeyen, nk_carino, nk_carisube, nk_islem, nk_izahat, nk_aciklama, nk_personel) VALUES ('" + nakitno + "',0,'" + textBox9.Text.Replace("'", "''") + "-" + textBox5.Text.Replace("'", "''") + "','" + Convert.ToDecimal(txtNakitTutar.Text) + "','" + DataAccessLayer.Cari.GerekliBilgiler["cr_doviz"] + "','" + Convert.ToDecimal(parite) + "','" + Convert.ToDecimal(txtOdenen.Text) + "','" + kuradi + "','" + Convert.ToDecimal(txtKur.Text) + "','" + Convert.ToDateTime(txtNTarih.Text).ToString("yyyy-MM-dd HH:mm:ss") + "','" + Convert.ToDateTime(txtNTarih.Text).ToString("yyyy-MM-dd HH:mm:ss") + "','','" + DataAccessLayer.Cari.GerekliBilgiler["cr_no"] + "','" + DataAccessLayer.Cari.GerekliBilgiler["carisube_id"] + "','G','Nakit Tahsilat','" + txtNAciklama.Text.Replace("'", "''") + "','" + DataAccessLayer.Personel.No + "')", DataAccessLayer.Connection());
                    daTahsilat.SelectCommand.ExecuteNonQuery();

                    // Same max+1 numbering for tbodeme2008, kept in the odemeno field.
                    daTahsilat = new SqlCeDataAdapter("SELECT COALESCE(MAX(od_no)+1,1) FROM tbodeme2008", DataAccessLayer.Connection());
                    odemeno = Convert.ToInt32(daTahsilat.SelectCommand.ExecuteScalar());
                    // od_satisno carries nakitno as the link back to the Nakit row; od_vadetarih
                    // is today's date rather than txtNTarih, and the amounts and rates mirror the
                    // tbnakit2008 row.
                    daTahsilat = new SqlCeDataAdapter("INSERT INTO tbodeme2008 (od_no, od_carino, od_carisube, od_satisno, od_istarih, od_vadetarih, od_tutarcari, od_tutarcaribirim, od_tutarcarikur, od_tutarodeme, od_tutarodemebirim, od_tutarodemekur, od_islem, od_izahat, od_aciklama, od_personel, od_belgeno,od_sube) VALUES('" + odemeno + "', '" + DataAccessLayer.Cari.GerekliBilgiler["cr_no"] + "', '" + DataAccessLayer.Cari.GerekliBilgiler["carisube_id"] + "', '" + nakitno + "', '" + Convert.ToDateTime(txtNTarih.Text).ToString("yyyy-MM-dd HH:mm:ss") + "', '" + System.DateTime.Now.ToString("yyyy-MM-dd") + "', '" + Convert.ToDecimal(txtNakitTutar.Text) + "', '" + DataAccessLayer.Cari.GerekliBilgiler["cr_doviz"] + "', '" + Convert.ToDecimal(parite) + "', '" + Convert.ToDecimal(txtOdenen.Text) + "', '" + kuradi + "', '" + Convert.ToDecimal(txtKur.Text) + "', 'G', 'Nakit Tahsilat', '" + txtNAciklama.Text.Replace("'", "''") + "','" + DataAccessLayer.Personel.No + "', '" + textBox9.Text.Replace("'", "''") + "-" + textBox5.Text.Replace("'", "''") + "','" + DataAccessLayer.Personel.Sube + "')", DataAccessLayer.Connection());
                    daTahsilat.SelectCommand.ExecuteNonQuery();

                    // Same max+1 numbering for tbkasa2008, kept in the kasano field.
                    daTahsilat = new SqlCeDataAdapter("SELECT COALESCE(MAX(ka_no)+1,1) FROM tbkasa2008", DataAccessLayer.Connection());
                    kasano = Convert.ToInt32(daTahsilat.SelectCommand.ExecuteScalar());
                    // The tbkasa2008 row records txtOdenen in kuradi, whereas the balance below
                    // grows by txtNakitTutar; ka_id comes from DataAccessLayer.Personel.KasaNo.
                    daTahsilat = new SqlCeDataAdapter("INSERT INTO tbkasa2008 (ka_no, ka_id, ka_stno, ka_islemad, ka_tarih, ka_miktar, ka_durum, ka_yetkili, ka_aciklama, ka_parabirim, ka_kur, ka_izahat, ka_carino,ka_carisube,ka_sube) VALUES('" + kasano + "', '" + DataAccessLayer.Personel.KasaNo + "', '" + nakitno + "', 'Nakit Tahsilat', '" + Convert.ToDateTime(txtNTarih.Text).ToString("yyyy-MM-dd HH:mm:ss") + "', '" + Convert.ToDecimal(txtOdenen.Text) + "', 'G', '" + DataAccessLayer.Personel.No + "', '', '" + kuradi + "', '" + Convert.ToDecimal(txtKur.Text) + "', 'Nakit','" + DataAccessLayer.Cari.GerekliBilgiler["cr_no"] + "', '" + DataAccessLayer.Cari.GerekliBilgiler["carisube_id"] + "','" + DataAccessLayer.Personel.Sube + "')", DataAccessLayer.Connection());
                    daTahsilat.SelectCommand.ExecuteNonQuery();

                    // Adds the same amount that is stored as nk_tutar, so the update reversal
                    // above subtracts exactly this value; if no tbbakiye row has this cari number,
                    // the UPDATE changes nothing.
                    daTahsilat = new SqlCeDataAdapter("UPDATE tbbakiye SET bk_bakiye=bk_bakiye + " + Convert.ToDecimal(txtNakitTutar.Text) + " WHERE bk_carino='" + DataAccessLayer.Cari.GerekliBilgiler["cr_no"] + "'", DataAccessLayer.Connection());
                    daTahsilat.SelectCommand.ExecuteNonQuery();

                    // The cr_kod lookup runs inside the log call, so its result goes straight into
                    // the message text.
                    daTahsilat = new SqlCeDataAdapter("SELECT cr_kod FROM tbcari WHERE cr_no=" + DataAccessLayer.Cari.GerekliBilgiler["cr_no"], DataAccessLayer.Connection());
                    tools.LogaYaz(Convert.ToDateTime(txtNTarih.Text).ToString("dd.MM.yy HH:mm:ss"), "Nakit Tahsilat", "Cari Kodu " + daTahsilat.SelectCommand.ExecuteScalar() + " olan müşteriden " + txtOdenen.Text + " tutarında nakit tahsilat yapıldı.");

                    // Closes the shared connection after the last statement of this section and
                    // before Bakiye runs.
                    DataAccessLayer.Connection().Close();

                    // Bakiye runs after the balance update so it sees the new value.
                    Bakiye();

                    // Only txtNakitTutar is cleared here.
                    txtNakitTutar.Text = "";
                }
            }

            // Kredi Kartı section, gated on txtKTutar with the same trailing-zero check.
            if (txtKTutar.Text != string.Empty && txtKTutar.Text.TrimEnd('0').TrimEnd('.').TrimEnd('0') != string.Empty)
            {
                // Both the card number and the tbodeme2008 number are taken before the update
                // deletes.
                daTahsilat = new SqlCeDataAdapter("SELECT COALESCE(MAX(kk_no)+1,1) FROM tbkredikart2008", DataAccessLayer.Connection());
                 KPno = Convert.ToInt32(daTahsilat.SelectCommand.ExecuteScalar());
                daTahsilat = new SqlCeDataAdapter("SELECT COALESCE(MAX(od_no)+1,1) FROM tbodeme2008", DataAccessLayer.Connection());
                odemeno = Convert.ToInt32(daTahsilat.SelectCommand.ExecuteScalar());

                // GNakitNo keeps "1" when dtTahsilat has no row or its nk_no cannot be converted,
                // because the exception is swallowed.
                GNakitNo = "1";
                try
                {
                     GNakitNo = Convert.ToInt32(DataAccessLayer.Belge.dtTahsilat.Rows[0]["nk_no"]).ToString();
                }
                catch { }

                // Same reversal as the Nakit path, but tbodeme2008 and tbkasa2008 are matched on
                // kk_no and kk_izahat, and kk_tutar is subtracted.
                if (DataAccessLayer.Belge.Guncelle == true)
                {
                    try
                    {
                        daTahsilat = new SqlCeDataAdapter("DELETE FROM tbnakit2008 WHERE nk_no=" + GNakitNo + " AND nk_izahat='" + DataAccessLayer.Belge.dtTahsilat.Rows[0]["nk_izahat"].ToString().Replace("'", "''") + "'", DataAccessLayer.Connection());
                        daTahsilat.SelectCommand.ExecuteNonQuery();
                    }
                    catch { }

                    try
                    {
                        daTahsilat = new SqlCeDataAdapter("DELETE FROM tbkredikart2008 WHERE kk_no=" + DataAccessLayer.Belge.dtTahsilat.Rows[0]["kk_no"] + " AND kk_izahat='" + DataAccessLayer.Belge.dtTahsilat.Rows[0]["kk_izahat"].ToString().Replace("'", "''") + "'", DataAccessLayer.Connection());
                        daTahsilat.SelectCommand.ExecuteNonQuery();
                    }
                    catch { }

                    try
                    {
                        daTahsilat = new SqlCeDataAdapter("DELETE FROM tbodeme2008 WHERE od_satisno=" + DataAccessLayer.Belge.dtTahsilat.Rows[0]["kk_no"] + " AND od_izahat='" + DataAccessLayer.Belge.dtTahsilat.Rows[0]["kk_izahat"].ToString().Replace("'", "''") + "'", DataAccessLayer.Connection());
                        daTahsilat.SelectCommand.ExecuteNonQuery();
                    }
                    catch { }

                    try
                    {
                        daTahsilat = new SqlCeDataAdapter("DELETE FROM tbkasa2008 WHERE ka_stno=" + DataAccessLayer.Belge.dtTahsilat.Rows[0]["kk_no"] + " AND ka_islemad='" + DataAccessLayer.Belge.dtTahsilat.Rows[0]["kk_izahat"].ToString().Replace("'", "''") + "'", DataAccessLayer.Connection());
                        daTahsilat.SelectCommand.ExecuteNonQuery();
                    }
                    catch { }

                    try
                    {
                        // kk_musno is where the insert below stores cr_no, so the reversal hits
                        // the same tbbakiye row the addition used.
                        daTahsilat = new SqlCeDataAdapter("UPDATE tbbakiye SET bk_bakiye=bk_bakiye - " + Convert.ToDecimal(DataAccessLayer.Belge.dtTahsilat.Rows[0]["kk_tutar"]) + " WHERE bk_carino='" + DataAccessLayer.Belge.dtTahsilat.Rows[0]["kk_musno"].ToString().Replace("'", "''") + "'", DataAccessLayer.Connection());
                        daTahsilat.SelectCommand.ExecuteNonQuery();
                    }
                    catch { }
                }

                // SelectedValue goes through Convert.ToInt16, so null gives 0 and a value above
                // 32767 throws OverflowException; the result is stored as kk_posid, ka_bankaid and
                // bh_bnid.
                banka = Convert.ToInt16(cbKK.SelectedValue);

                string PlanNo="";
                // No plan selected, or plan "0", leaves kk_planid as an empty string.
                if (cmbOdemePlani.SelectedValue != null && cmbOdemePlani.SelectedValue.ToString() != "0")
                {
                    PlanNo = cmbOdemePlani.SelectedValue.ToString();
                }
                // The card row always has one installment ('1'), and kk_izahat 'Kredi Kartı
                // Tahsilat' is the value the update path filters on.
                daTahsilat = new SqlCeDataAdapter("INSERT INTO tbkredikart2008 (kk_no, kk_posid, kk_planid, kk_belgeno, kk_musno,kk_mussube, kk_kartsahibi, kk_taksitsay, kk_tutar, kk_odemetarih, kk_islem, kk_izahat, kk_aciklama, kk_personel) VALUES('" + KPno + "', " + banka + ", '" + PlanNo.Replace("'", "''") + "', '" + textBox10.Text.Replace("'", "''") + "-" + textBox6.Text.Replace("'", "''") + "','" + DataAccessLayer.Cari.GerekliBilgiler["cr_no"] + "', '" + DataAccessLayer.Cari.GerekliBilgiler["carisube_id"] + "','" + txtKartSahibi.Text.Replace("'", "''") + "','1','" + Convert.ToDecimal(txtKTutar.Text) + "', '" + Convert.ToDateTime(txtKKTarih.Text).ToString("yyyy-MM-dd HH:mm:ss") + "','G','Kredi Kartı Tahsilat', '" + txtKAciklama.Text.Replace("'", "''") + "', '" + DataAccessLayer.Personel.No + "')", DataAccessLayer.Connection());
                daTahsilat.SelectCommand.ExecuteNonQuery();
                // Both amount columns take txtKTutar, and both currencies are cr_doviz at a fixed
                // '1.0000', so no conversion is recorded for this section.
                daTahsilat = new SqlCeDataAdapter("INSERT INTO tbodeme2008 (od_no, od_carino, od_carisube, od_satisno, od_istarih, od_vadetarih, od_tutarcari, od_tutarcaribirim, od_tutarcarikur, od_tutarodeme, od_tutarodemebirim, od_tutarodemekur, od_islem, od_izahat, od_aciklama, od_personel, od_belgeno,od_sube) VALUES('" + odemeno + "', '" + DataAccessLayer.Cari.GerekliBilgiler["cr_no"] + "', '" + DataAccessLayer.Cari.GerekliBilgiler["carisube_id"] + "', '" + KPno + "', '" + Convert.ToDateTime(txtKKTarih.Text).ToString("yyyy-MM-dd HH:mm:ss") + "', '" + System.DateTime.Now.ToString("yyyy-MM-dd") + "', '" + Convert.ToDecimal(txtKTutar.Text) + "', '" + DataAccessLayer.Cari.GerekliBilgiler["cr_doviz"] + "', '1.0000', '" + Convert.ToDecimal(txtKTutar.Text) + "', '" + DataAccessLayer.Cari.GerekliBilgiler["cr_doviz"] + "', '1.0000', 'G', 'Kredi Kartı Tahsilat', '','" + DataAccessLayer.Personel.No + "', '" + textBox10.Text.Replace("'", "''") + textBox6.Text.Replace("'", "''") + "','" + DataAccessLayer.Personel.Sube + "')", DataAccessLayer.Connection());
                daTahsilat.SelectCommand.ExecuteNonQuery();

                // Same max+1 numbering for tbkasa2008, stored in kasano.
                daTahsilat = new SqlCeDataAdapter("SELECT COALESCE(MAX(ka_no)+1,1) FROM tbkasa2008", DataAccessLayer.Connection());
                kasano = Convert.ToInt32(daTahsilat.SelectCommand.ExecuteScalar());
                // ka_islemad 'Kredi Kartı Tahsilat' together with ka_stno = KPno lets the update
                // delete find this row.
                daTahsilat = new SqlCeDataAdapter("INSERT INTO tbkasa2008 (ka_no, ka_id, ka_stno, ka_islemad, ka_tarih, ka_miktar, ka_durum, ka_yetkili, ka_aciklama, ka_parabirim, ka_kur, ka_izahat, ka_carino,ka_carisube, ka_bankaid, ka_sube) VALUES('" + kasano + "','" + DataAccessLayer.Personel.KasaNo + "', '" + KPno + "','Kredi Kartı Tahsilat', '" + Convert.ToDateTime(txtKKTarih.Text).ToString("yyyy-MM-dd HH:mm:ss") + "', '" + Convert.ToDecimal(txtKTutar.Text) + "', 'G', '" + DataAccessLayer.Personel.No + "', 'Tahsilat Yapıldı', '" + DataAccessLayer.Cari.GerekliBilgiler["cr_doviz"] + "', '1.0000', 'Kredi Kartı','" + DataAccessLayer.Cari.GerekliBilgiler["cr_no"] + "', '" + DataAccessLayer.Cari.GerekliBilgiler["carisube_id"] + "','" + banka + "','" + DataAccessLayer.Personel.Sube + "')", DataAccessLayer.Connection());
                daTahsilat.SelectCommand.ExecuteNonQuery();

                // A separate max+1 number is taken for tbbankahareket2008.
                daTahsilat = new SqlCeDataAdapter("SELECT COALESCE(MAX(bh_no)+1,1) FROM tbbankahareket2008", DataAccessLayer.Connection());
                int BNo = Convert.ToInt32(daTahsilat.SelectCommand.ExecuteScalar());
                // Adds a bank movement row for the selected banka, using KPno both as bh_onaykodu
                // and as bh_islemno.
                daTahsilat = new SqlCeDataAdapter("INSERT INTO tbbankahareket2008 (bh_no, bh_carino,bh_carisube, bh_bnid, bh_islem, bh_tur, bh_aciklama, bh_miktar, bh_evrakno, bh_tarih, bh_onaykodu, bh_slipdetay, bh_kksahibi,bh_islemno) VALUES('" + BNo + "','" + DataAccessLayer.Cari.GerekliBilgiler["cr_no"] + "', '" + DataAccessLayer.Cari.GerekliBilgiler["carisube_id"] + "', '" + banka + "','G','Kredi Kartı Tahsilat', '','" + Convert.ToDecimal(txtKTutar.Text) + "', '', '" + Convert.ToDateTime(txtKKTarih.Text).ToString("yyyy-MM-dd HH:mm:ss") + "','" + KPno + "', '', '" + txtKartSahibi.Text.Replace("'", "''") + "','" + KPno + "')", DataAccessLayer.Connection());
                daTahsilat.SelectCommand.ExecuteNonQuery();

                // Adds txtKTutar, the value stored as kk_tutar, to the balance.
                daTahsilat = new SqlCeDataAdapter("UPDATE tbbakiye SET bk_bakiye=bk_bakiye + " + Convert.ToDecimal(txtKTutar.Text) + " WHERE bk_carino='" + DataAccessLayer.Cari.GerekliBilgiler["cr_no"] + "'", DataAccessLayer.Connection());
                daTahsilat.SelectCommand.ExecuteNonQuery();

                // The connection is closed before Bakiye, and the cr_kod lookup for the log runs
                // after that.
                DataAccessLayer.Connection().Close();

                Bakiye();

                daTahsilat = new SqlCeDataAdapter("SELECT cr_kod FROM tbcari WHERE cr_no=" + DataAccessLayer.Cari.GerekliBilgiler["cr_no"], DataAccessLayer.Connection());
                tools.LogaYaz(Convert.ToDateTime(txtKKTarih.Text).ToString("dd.MM.yy HH:mm:ss"), "Kredi Kart Tahsilat", "Cari Kodu " + daTahsilat.SelectCommand.ExecuteScalar() + " olan müşteriden " + txtKTutar.Text + " tutarında kredi kart tahsilatı yapıldı.");

                // Only txtKTutar is cleared.
                txtKTutar.Text = "";
            }

            // Çek section, gated on txtCOdenen with the same trailing-zero check.
            if (txtCOdenen.Text != string.Empty && txtCOdenen.Text.TrimEnd('0').TrimEnd('.').TrimEnd('0') != string.Empty)
            {
                daTahsilat = new SqlCeDataAdapter("SELECT COALESCE(MAX(ck_no)+1,1) FROM tbcek", DataAccessLayer.Connection());
                // The new ck_no is converted to short, so a next number above 32767 throws
                // OverflowException.
                short cNo = Convert.ToInt16(daTahsilat.SelectCommand.ExecuteScalar());
                // The bank id is looked up by the name shown in cbBanka; with no match
                // ExecuteScalar returns null and Convert.ToInt16 gives 0.
                daTahsilat = new SqlCeDataAdapter("SELECT bnisim_id FROM tbbankaisim WHERE bnisim_ad='" + cbBanka.Text.Replace("'", "''") + "'", DataAccessLayer.Connection());
                short bankaid = Convert.ToInt16(daTahsilat.SelectCommand.ExecuteScalar());
                // vade keeps only the date from dtVade, while tarih is the current time and is
                // reused as the processing date of every row and of the log line.
                String vade = String.Format("{0:yyyy-MM-dd}", dtVade.Value);
                string tarih = String.Format("{0:yyyy-MM-dd HH:mm:ss}", DateTime.Now);
                // Unlike the two earlier sections, these reversal statements have no try blocks,
                // so a missing ck_no or similar in dtTahsilat throws before any new row is
                // written.
                if (DataAccessLayer.Belge.Guncelle == true)
                {
                    daTahsilat = new SqlCeDataAdapter("DELETE FROM tbcek WHERE ck_no=" + DataAccessLayer.Belge.dtTahsilat.Rows[0]["ck_no"], DataAccessLayer.Connection());
                    daTahsilat.SelectCommand.ExecuteNonQuery();
                    daTahsilat = new SqlCeDataAdapter("DELETE FROM tbcekhareket WHERE ch_cekno=" + DataAccessLayer.Belge.dtTahsilat.Rows[0]["ck_no"], DataAccessLayer.Connection());
                    daTahsilat.SelectCommand.ExecuteNonQuery();
                    // od_izahat is matched against the old ck_durum, which the insert below sets
                    // to the same 'Çek Tahsilat' text written into od_izahat and ka_islemad.
                    daTahsilat = new SqlCeDataAdapter("DELETE FROM tbodeme2008 WHERE od_satisno=" + DataAccessLayer.Belge.dtTahsilat.Rows[0]["ck_no"] + " AND od_izahat='" + DataAccessLayer.Belge.dtTahsilat.Rows[0]["ck_durum"].ToString().Replace("'", "''") + "' AND od_carino=" + DataAccessLayer.Belge.dtTahsilat.Rows[0]["ck_carino"], DataAccessLayer.Connection());
                    daTahsilat.SelectCommand.ExecuteNonQuery();
                    daTahsilat = new SqlCeDataAdapter("DELETE FROM tbkasa2008 WHERE ka_stno=" + DataAccessLayer.Belge.dtTahsilat.Rows[0]["ck_no"] + " AND ka_islemad='" + DataAccessLayer.Belge.dtTahsilat.Rows[0]["ck_durum"].ToString().Replace("'", "''") + "' AND ka_carino=" + DataAccessLayer.Belge.dtTahsilat.Rows[0]["ck_carino"], DataAccessLayer.Connection());
                    daTahsilat.SelectCommand.ExecuteNonQuery();
                    // The old ck_odememiktar is subtracted from the current cari's balance row,
                    // not from the row of the old ck_carino.
                    daTahsilat = new SqlCeDataAdapter("UPDATE tbbakiye SET bk_bakiye=bk_bakiye - " + Convert.ToDecimal(DataAccessLayer.Belge.dtTahsilat.Rows[0]["ck_odememiktar"]) + " WHERE bk_carino='" + DataAccessLayer.Cari.GerekliBilgiler["cr_no"] + "'", DataAccessLayer.Connection());
                    daTahsilat.SelectCommand.ExecuteNonQuery();
                }
                // ck_tutarson is txtCOdenen in ckuradi at kur, while ck_odememiktar is txtCTutar
                // in TL at 1.0000; ck_takipno joins textBox11 and textBox7.
                daTahsilat = new SqlCeDataAdapter("INSERT INTO tbcek(ck_no,ck_ozelkod,ck_takipno,ck_bankaid,ck_bankasube,ck_kasideyeri,ck_cekno,ck_hesapno,ck_tutarson,ck_tutarsonbirim,ck_tutarsonkur,ck_durum,ck_vadetarih,ck_sahibi,ck_cirosahibi,ck_aciklama,ck_sube,ck_islemtarihi,ck_carino,ck_odememiktar,ck_odemebirim,ck_odemekur) VALUES('" + cNo + "','','" + textBox11.Text.Replace("'", "''") + textBox7.Text.Replace("'", "''") + "','" + bankaid + "','" + txtSube.Text.Replace("'", "''") + "','','" + txtCekNo.Text.Replace("'", "''") + "','" + txtHesap.Text.Replace("'", "''") + "','" + Convert.ToDecimal(txtCOdenen.Text) + "','" + ckuradi + "','" + kur + "','Çek Tahsilat','" + vade + "','" + txtCekSahibi.Text.Replace("'", "''") + "','" + txtCiroSahibi.Text.Replace("'", "''") + "','','" + DataAccessLayer.Personel.Sube + "','" + tarih + "','" + DataAccessLayer.Cari.GerekliBilgiler["cr_no"] + "','" + Convert.ToDecimal(txtCTutar.Text) + "','TL','1.0000')", DataAccessLayer.Connection());
                daTahsilat.SelectCommand.ExecuteNonQuery();
                // The tbcekhareket id is also converted to short, with the same 32767 limit.
                daTahsilat = new SqlCeDataAdapter("SELECT COALESCE(MAX(ch_id)+1,1) FROM tbcekhareket", DataAccessLayer.Connection());
                short IslemNo = Convert.ToInt16(daTahsilat.SelectCommand.ExecuteScalar());
                // The movement row links to the cheque through ch_cekno = cNo and records
                // txtCTutar in TL.
                daTahsilat = new SqlCeDataAdapter("INSERT INTO tbcekhareket (ch_id,ch_cekno, ch_tutar, ch_tutarbirim, ch_tutarkur, ch_islemtarihi, ch_carino, ch_izahat,ch_bankaid, ch_personel) VALUES('" + IslemNo + "','" + cNo + "', '" + Convert.ToDecimal(txtCTutar.Text) + "', 'TL', '1.0000', '" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "', '" + DataAccessLayer.Cari.GerekliBilgiler["cr_no"] + "','Çek Tahsilat','" + bankaid + "', '" + DataAccessLayer.Personel.No + "')", DataAccessLayer.Connection());
                daTahsilat.SelectCommand.ExecuteNonQuery();

                daTahsilat = new SqlCeDataAdapter("SELECT COALESCE(MAX(od_no)+1,1) FROM tbodeme2008", DataAccessLayer.Connection());
                // Same max+1 numbering for tbodeme2008.
                int ONo = Convert.ToInt32(daTahsilat.SelectCommand.ExecuteScalar());
                // od_satisno = cNo links this row to the cheque, and od_vadetarih is the cheque's
                // vade.
                daTahsilat = new SqlCeDataAdapter("INSERT INTO tbodeme2008 (od_no, od_carino,od_carisube, od_satisno, od_istarih, od_vadetarih, od_tutarcari, od_tutarcaribirim, od_tutarcarikur, od_tutarodeme, od_tutarodemebirim, od_tutarodemekur, od_islem, od_izahat, od_aciklama, od_personel, od_belgeno,od_sube) VALUES('" + ONo + "', '" + DataAccessLayer.Cari.GerekliBilgiler["cr_no"] + "', '" + DataAccessLayer.Cari.GerekliBilgiler["carisube_id"] + "', '" + cNo + "', '" + tarih + "', '" + vade + "', '" + Convert.ToDecimal(txtCTutar.Text) + "', 'TL', '1.0000', '" + Convert.ToDecimal(txtCOdenen.Text) + "', '" + ckuradi + "', '" + kur + "', 'G', 'Çek Tahsilat', '', '" + DataAccessLayer.Personel.No + "', '','" + DataAccessLayer.Personel.Sube + "')", DataAccessLayer.Connection());
                daTahsilat.SelectCommand.ExecuteNonQuery();

                // Same max+1 numbering for tbkasa2008.
                daTahsilat = new SqlCeDataAdapter("SELECT COALESCE(MAX(ka_no)+1,1) FROM tbkasa2008", DataAccessLayer.Connection());
                int KNo = Convert.ToInt32(daTahsilat.SelectCommand.ExecuteScalar());
                // The tbkasa2008 row carries ka_izahat 'Belge' and the looked-up bankaid.
                daTahsilat = new SqlCeDataAdapter("INSERT INTO tbkasa2008 (ka_no, ka_id, ka_stno, ka_islemad, ka_tarih, ka_miktar, ka_durum, ka_yetkili, ka_aciklama, ka_parabirim, ka_kur, ka_izahat, ka_carino,ka_carisube,ka_bankaid,ka_sube) VALUES('" + KNo + "', '" + DataAccessLayer.Personel.KasaNo + "', '" + cNo + "', 'Çek Tahsilat' , '" + tarih + "', '" + Convert.ToDecimal(txtCOdenen.Text) + "', 'G', '" + DataAccessLayer.Personel.No + "', '', '" + ckuradi + "', '" + kur + "','Belge','" + DataAccessLayer.Cari.GerekliBilgiler["cr_no"] + "', '" + DataAccessLayer.Cari.GerekliBilgiler["carisube_id"] + "','" + bankaid + "','" + DataAccessLayer.Personel.Sube + "')", DataAccessLayer.Connection());
                daTahsilat.SelectCommand.ExecuteNonQuery();
                // Adds txtCTutar, the same value stored as ck_odememiktar, so a later reversal
                // removes exactly this amount.
                daTahsilat = new SqlCeDataAdapter("UPDATE tbbakiye SET bk_bakiye=bk_bakiye + " + Convert.ToDecimal(txtCTutar.Text) + " WHERE bk_carino='" + DataAccessLayer.Cari.GerekliBilgiler["cr_no"] + "'", DataAccessLayer.Connection());
                daTahsilat.SelectCommand.ExecuteNonQuery();

                // The connection is closed before Bakiye and before the cr_kod lookup for the log.
                DataAccessLayer.Connection().Close();

                Bakiye();

                daTahsilat = new SqlCeDataAdapter("SELECT cr_kod FROM tbcari WHERE cr_no=" + DataAccessLayer.Cari.GerekliBilgiler["cr_no"], DataAccessLayer.Connection());
                // tarih is parsed back from its own formatted text to produce the dd.MM.yy
                // HH:mm:ss log date.
                tools.LogaYaz(Convert.ToDateTime(tarih).ToString("dd.MM.yy HH:mm:ss"), "Çek Tahsilat", "Cari Kodu " + daTahsilat.SelectCommand.ExecuteScalar() + " olan müşteriden " + txtCOdenen.Text + " tutarında çek tahsilatı yapıldı.");

                // Only txtCTutar is cleared.
                txtCTutar.Text = "";
            }

            // Senet section, gated on txtSOdenen with the same trailing-zero check.
            if (txtSOdenen.Text != string.Empty && txtSOdenen.Text.TrimEnd('0').TrimEnd('.').TrimEnd('0') != string.Empty)
            {
                daTahsilat = new SqlCeDataAdapter("SELECT COALESCE(MAX(sn_no)+1,1) FROM tbsenet", DataAccessLayer.Connection());
                // The new sn_no is converted to short, with the 32767 limit.
                short SNO = Convert.ToInt16(daTahsilat.SelectCommand.ExecuteScalar());
                String vade = String.Format("{0:yyyy-MM-dd}", dtSenet.Value);
                string tarih = String.Format("{0:yyyy-MM-dd HH:mm:ss}", DateTime.Now);
                // As in the Çek section, these reversal statements are unguarded; the old
                // sn_odemetutar is subtracted from the balance row of the old sn_carino.
                if (DataAccessLayer.Belge.Guncelle == true)
                {
                    daTahsilat = new SqlCeDataAdapter("DELETE FROM tbsenet WHERE sn_no=" + DataAccessLayer.Belge.dtTahsilat.Rows[0]["sn_no"], DataAccessLayer.Connection());
                    daTahsilat.SelectCommand.ExecuteNonQuery();
                    daTahsilat = new SqlCeDataAdapter("DELETE FROM tbsenethareket WHERE sh_senetno=" + DataAccessLayer.Belge.dtTahsilat.Rows[0]["sn_no"], DataAccessLayer.Connection());
                    daTahsilat.SelectCommand.ExecuteNonQuery();
                    daTahsilat = new SqlCeDataAdapter("DELETE FROM tbodeme2008 WHERE od_satisno=" + DataAccessLayer.Belge.dtTahsilat.Rows[0]["sn_no"] + " AND od_izahat='" + DataAccessLayer.Belge.dtTahsilat.Rows[0]["sn_durum"].ToString().Replace("'", "''") + "' AND od_carino=" + DataAccessLayer.Belge.dtTahsilat.Rows[0]["sn_carino"], DataAccessLayer.Connection());
                    daTahsilat.SelectCommand.ExecuteNonQuery();
                    daTahsilat = new SqlCeDataAdapter("DELETE FROM tbkasa2008 WHERE ka_stno=" + DataAccessLayer.Belge.dtTahsilat.Rows[0]["sn_no"] + " AND ka_islemad='" + DataAccessLayer.Belge.dtTahsilat.Rows[0]["sn_durum"].ToString().Replace("'", "''") + "' AND ka_carino=" + DataAccessLayer.Belge.dtTahsilat.Rows[0]["sn_carino"], DataAccessLayer.Connection());
                    daTahsilat.SelectCommand.ExecuteNonQuery();
                    daTahsilat = new SqlCeDataAdapter("UPDATE tbbakiye SET bk_bakiye=bk_bakiye - " + Convert.ToDecimal(DataAccessLayer.Belge.dtTahsilat.Rows[0]["sn_odemetutar"]) + " WHERE bk_carino='" + DataAccessLayer.Belge.dtTahsilat.Rows[0]["sn_carino"].ToString().Replace("'", "''") + "'", DataAccessLayer.Connection());
                    daTahsilat.SelectCommand.ExecuteNonQuery();
                }
                // sn_tutarson is txtSOdenen in skuradi at skur, while sn_odemetutar is txtSTutar
                // in TL at 1.0000, the value the reversal subtracts.
                daTahsilat = new SqlCeDataAdapter("INSERT INTO tbsenet (sn_no,sn_ozelkod,sn_takipno,sn_snno,sn_tutarson,sn_tutarsonbirim,sn_tutarsonkur,sn_durum,sn_vadetarih,sn_sahibi,sn_cirosahibi,sn_sonkisi,sn_kasideyeri,sn_aciklama,sn_sube,sn_islemtarihi,sn_carino,sn_odemetutar,sn_odemebirim,sn_odemekur) VALUES('" + SNO + "','','" + textBox13.Text.Replace("'", "''") + textBox8.Text.Replace("'", "''") + "','" + txtSenetNo.Text.Replace("'", "''") + "','" + Convert.ToDecimal(txtSOdenen.Text) + "','" + skuradi + "','" + skur + "','Senet Tahsilat','" + vade + "','" + txtSenetSahibi.Text.Replace("'", "''") + "','" + txtSCiroSahibi.Text.Replace("'", "''") + "','','','" + txtSAciklama.Text.Replace("'", "''") + "','" + DataAccessLayer.Personel.Sube + "','" + tarih + "','" + DataAccessLayer.Cari.GerekliBilgiler["cr_no"] + "','" + Convert.ToDecimal(txtSTutar.Text) + "','TL','1.0000')", DataAccessLayer.Connection());
                daTahsilat.SelectCommand.ExecuteNonQuery();
                daTahsilat = new SqlCeDataAdapter("SELECT COALESCE(MAX(sh_id)+1,1) FROM tbsenethareket", DataAccessLayer.Connection());
                int IslemNo = Convert.ToInt32(daTahsilat.SelectCommand.ExecuteScalar());
                // The movement row links through sh_senetno = SNO and always writes '1' as
                // sh_bankaid.
                daTahsilat = new SqlCeDataAdapter("INSERT INTO tbsenethareket (sh_id,sh_senetno,sh_tutar,sh_tutarbirim,sh_tutarkur,sh_islemtarihi,sh_carino,sh_carisube,sh_bankaid,sh_izahat,sh_personel) VALUES('" + IslemNo + "','" + SNO + "', '" + Convert.ToDecimal(txtSTutar.Text) + "', 'TL', '1.0000', '" + tarih + "', '" + DataAccessLayer.Cari.GerekliBilgiler["cr_no"] + "','" + DataAccessLayer.Cari.GerekliBilgiler["carisube_id"] + "','1', 'Senet Tahsilat', '" + DataAccessLayer.Personel.No + "')", DataAccessLayer.Connection());
                daTahsilat.SelectCommand.ExecuteNonQuery();

                daTahsilat = new SqlCeDataAdapter("SELECT COALESCE(MAX(od_no)+1,1) FROM tbodeme2008", DataAccessLayer.Connection());
                // SNo is the new od_no and differs from SNO, the sn_no, only in letter case.
                int SNo = Convert.ToInt32(daTahsilat.SelectCommand.ExecuteScalar());
                daTahsilat = new SqlCeDataAdapter("INSERT INTO tbodeme2008 (od_no, od_carino,od_carisube, od_satisno, od_istarih, od_vadetarih, od_tutarcari, od_tutarcaribirim, od_tutarcarikur, od_tutarodeme, od_tutarodemebirim, od_tutarodemekur, od_islem, od_izahat, od_aciklama, od_personel, od_belgeno,od_sube) VALUES('" + SNo + "', '" + DataAccessLayer.Cari.GerekliBilgiler["cr_no"] + "', '" + DataAccessLayer.Cari.GerekliBilgiler["carisube_id"] + "', '" + SNO + "', '" + tarih + "', '" + vade + "', '" + Convert.ToDecimal(txtSTutar.Text) + "', 'TL', '1.0000', '" + Convert.ToDecimal(txtSOdenen.Text) + "', '" + skuradi + "', '" + skur + "', 'G', 'Senet Tahsilat', '', '" + DataAccessLayer.Personel.No + "', '','" + DataAccessLayer.Personel.Sube + "')", DataAccessLayer.Connection());
                daTahsilat.SelectCommand.ExecuteNonQuery();

                daTahsilat = new SqlCeDataAdapter("SELECT COALESCE(MAX(ka_no)+1,1) FROM tbkasa2008", DataAccessLayer.Connection());
                // Same max+1 numbering for tbkasa2008.
                int KNo = Convert.ToInt32(daTahsilat.SelectCommand.ExecuteScalar());
                // ka_stno = SNO and ka_islemad 'Senet Tahsilat' are what the update path matches
                // on.
                daTahsilat = new SqlCeDataAdapter("INSERT INTO tbkasa2008 (ka_no, ka_id, ka_stno, ka_islemad, ka_tarih, ka_miktar, ka_durum, ka_yetkili, ka_aciklama, ka_parabirim, ka_kur, ka_izahat, ka_carino, ka_carisube,ka_sube) VALUES('" + KNo + "', '" + DataAccessLayer.Personel.KasaNo + "', '" + SNO + "', 'Senet Tahsilat' , '" + tarih + "', '" + Convert.ToDecimal(txtSOdenen.Text) + "', 'G', '" + DataAccessLayer.Personel.No + "', '', '" + skuradi + "', '" + skur + "','Belge','" + DataAccessLayer.Cari.GerekliBilgiler["cr_no"] + "', '" + DataAccessLayer.Cari.GerekliBilgiler["carisube_id"] + "','" + DataAccessLayer.Personel.Sube + "')", DataAccessLayer.Connection());
                daTahsilat.SelectCommand.ExecuteNonQuery();
                // Adds txtSTutar, the value stored as sn_odemetutar, to the balance.
                daTahsilat = new SqlCeDataAdapter("UPDATE tbbakiye SET bk_bakiye=bk_bakiye + " + Convert.ToDecimal(txtSTutar.Text) + " WHERE bk_carino='" + DataAccessLayer.Cari.GerekliBilgiler["cr_no"] + "'", DataAccessLayer.Connection());
                daTahsilat.SelectCommand.ExecuteNonQuery();

                // The connection is closed before Bakiye and before the cr_kod lookup for the log.
                DataAccessLayer.Connection().Close();

                Bakiye();

                daTahsilat = new SqlCeDataAdapter("SELECT cr_kod FROM tbcari WHERE cr_no=" + DataAccessLayer.Cari.GerekliBilgiler["cr_no"], DataAccessLayer.Connection());
                tools.LogaYaz(Convert.ToDateTime(tarih).ToString("dd.MM.yy HH:mm:ss"), "Senet Tahsilat", "Cari Kodu " + daTahsilat.SelectCommand.ExecuteScalar() + " olan müşteriden " + txtSOdenen.Text + " tutarında senet tahsilatı yapıldı.");



                // Only txtSTutar is cleared.
                txtSTutar.Text = "";
            }
            // Runs after all sections, whether any of them ran or not.
            tools.CariIslemi("T");
            // The form closes at the end of every save that throws no exception.
            this.Close();
        }
        #endregion
    }
    #endregion
}
