/*
 * Handles a payment-entry form's events and formats text for fixed-width lines. Saving is refused
 * while the keypad panel is showing or while a check amount has no bank chosen. Each of the cash,
 * check and note sections converts an entered amount with the same formula: rate / parite *
 * amount, shown with two decimals. A currency choice loads the rate from the local SQL CE tables
 * first and then reruns that section's TextChanged handler, so the total matches the new rate. The
 * last helpers cut a string into indented, '#'-terminated slices of one width.
 */
namespace ZaldeVel
{
    using System;
    using System.ComponentModel;
    using System.Data.SqlServerCe;
    using System.Windows.Forms;

    public partial class frmTahsilat : Form
    {
        /// <summary>
        /// Guards run in order: an open keypad panel blocks saving first, then a check amount
        /// entered with no bank chosen. Only when both pass does the form save, upload when online,
        /// and close.
        /// </summary>
        private void mniKaydet_Click(object sender, EventArgs e)
        {
            if (this.pnlKeypad.Visible)
            {
                MessageBox.Show("Lütfen girmiş olduğunuz miktarı onaylayın.", "Hata!", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
            else if ((this.txtCOdenen.Text != "") && (this.cbBanka.SelectedIndex < 0))
            {
                // Any text other than the empty string counts as a check amount here, so even a
                // lone space needs a bank.
                MessageBox.Show("Lütfen çek ödemesi için bir banka seçin.", "Hata!", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
            else
            {
                // Kaydet runs before the upload, so a failed upload leaves the local save in
                // place.
                this.Kaydet();
                if (DataAccessLayer.Diger.IsWorkingOnLine)
                {
                    try
                    {
                        tools.onLineUpload(8);
                    }
                    catch (Exception ex)
                    {
                        // The exception is caught and only reported, so the Close below still runs
                        // after a failed upload.
                        MessageBox.Show("Belge sunucuya gönderilirken bir hata meydan geldi." + ex.Message, "Hata!", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    }
                }
                base.Close();
            }
        }

        private void txtOdenen_TextChanged(object sender, EventArgs e)
        {
            // The amount parses with the current culture, so the accepted decimal separator
            // depends on device settings; text that is no number yet, such as a lone separator,
            // leaves the total as it is.
            decimal odenen;
            // All three conditions must hold: a rate is present, parite is positive so the
            // division has a non-zero divisor, and the amount parses; otherwise the shown total
            // keeps its earlier value.
            if ((this.txtKur.Text != "") && (this.parite > 0) && decimal.TryParse(this.txtOdenen.Text, out odenen))
            {
                // Example: rate text "30", parite 1.5, amount 10 gives 30 / 1.5 = 20, then 20 * 10
                // = 200, shown as "200.00". Dividing before multiplying means the quotient's
                // decimal rounding carries into the product.
                decimal tutar = Convert.ToDecimal(this.txtKur.Text) / this.parite * odenen;
                // The "#,0.00" format groups thousands and keeps two decimals. Example: 1234.5
                // becomes "1,234.50" with an invariant-style culture.
                this.txtNakitTutar.Text = string.Format("{0:#,0.00}", tutar);
            }
        }

        /// <summary>
        /// Index 0 means TL at a rate of 1, and indexes 1 to 3 load the USD, EUR or GBP rate. Any
        /// other index, such as -1 when nothing is selected, leaves every field as it was.
        /// </summary>
        private void cbNakitDoviz_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cbNakitDoviz.SelectedIndex == 0)
            {
                // The rate must be in txtKur before the recompute call below, because
                // txtOdenen_TextChanged reads it from the box.
                this.txtKur.Text = Convert.ToDecimal(1).ToString();
                this.txtOdenen_TextChanged(sender, e);
                // For TL the converted total equals the amount, so the rate box and the converted
                // total are hidden.
                this.txtKur.Visible = false;
                // kuradi records the chosen code; nothing in this file reads it.
                this.kuradi = "TL";
                this.txtNakitTutar.Visible = false;
                this.lblCariDoviz.Visible = false;
            }
            if (this.cbNakitDoviz.SelectedIndex == 1)
            {
                // The adapter is only a holder for its SelectCommand; the join picks the dv_satis
                // column for the rate row whose kr_adi matches the code.
                this.daTahsilat = new SqlCeDataAdapter("SELECT dv_satis FROM tbdoviz2008 as d,tbkurlar as k WHERE d.dv_kurno=k.kr_no AND k.kr_adi='USD' ", DataAccessLayer.Connection());
                // ExecuteScalar returns the first column of the first row. If no row matches it
                // returns null, and Convert.ToDecimal of null gives 0, so the rate box shows 0 and
                // the cash total becomes 0.
                this.txtKur.Text = Convert.ToDecimal(this.daTahsilat.SelectCommand.ExecuteScalar()).ToString();
                this.txtOdenen_TextChanged(sender, e);
                this.kuradi = "USD";
                this.txtKur.Visible = true;
                this.txtNakitTutar.Visible = true;
                this.lblCariDoviz.Visible = true;
            }
            if (this.cbNakitDoviz.SelectedIndex == 2)
            {
                this.daTahsilat = new SqlCeDataAdapter("SELECT dv_satis FROM tbdoviz2008 as d,tbkurlar as k WHERE d.dv_kurno=k.kr_no AND k.kr_adi='EUR' ", DataAccessLayer.Connection());
                this.txtKur.Text = Convert.ToDecimal(this.daTahsilat.SelectCommand.ExecuteScalar()).ToString();
                this.txtOdenen_TextChanged(sender, e);
                this.kuradi = "EUR";
                this.txtKur.Visible = true;
                this.txtNakitTutar.Visible = true;
                this.lblCariDoviz.Visible = true;
            }
            if (this.cbNakitDoviz.SelectedIndex == 3)
            {
                this.daTahsilat = new SqlCeDataAdapter("SELECT dv_satis FROM tbdoviz2008 as d,tbkurlar as k WHERE d.dv_kurno=k.kr_no AND k.kr_adi='GBP' ", DataAccessLayer.Connection());
                this.txtKur.Text = Convert.ToDecimal(this.daTahsilat.SelectCommand.ExecuteScalar()).ToString();
                this.txtOdenen_TextChanged(sender, e);
                this.kuradi = "GBP";
                this.txtKur.Visible = true;
                this.txtNakitTutar.Visible = true;
                this.lblCariDoviz.Visible = true;
            }
        }

        /// <summary>
        /// Any change to the rate box, typed or set by the currency choice, refreshes the cash
        /// total with the new rate.
        /// </summary>
        private void txtKur_TextChanged(object sender, EventArgs e)
        {
            this.txtOdenen_TextChanged(sender, e);
        }

        /// <summary>
        /// When Belge.Guncelle is set, the closing form brings up a documents form before closing.
        /// Both branches end with Close and a forced garbage collection.
        /// </summary>
        private void frmTahsilat_Closing(object sender, CancelEventArgs e)
        {
            if (!DataAccessLayer.Belge.Guncelle)
            {
                base.Close();
            }
            else
            {
                try
                {
                    // If the static frmBelgler instance is null or unusable, Show throws, and the
                    // catch builds a new frmBelgeler instead.
                    frmBelgeler.frmBelgler.Show();
                }
                catch
                {
                    try
                    {
                        frmBelgeler belgeler = new frmBelgeler();
                        // The cursor is set back to the default before the new form shows. Any
                        // failure here is swallowed, so closing goes on anyway.
                        Cursor.Current = Cursors.Default;
                        belgeler.Show();
                    }
                    catch
                    {
                    }
                }
                base.Close();
            }
            GC.Collect();
        }

        /// <summary>
        /// This works like the cash currency choice, but the rate goes into the kur field instead
        /// of a text box, and the converted-total controls are label42, lblCDoviz2 and txtCTutar.
        /// </summary>
        private void cbCKur_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cbCKur.SelectedIndex == 0)
            {
                // A rate of 1 passes the kur > 0 guard in txtCOdenen_TextChanged, so a TL check
                // total is still recomputed, just while hidden.
                this.kur = Convert.ToDecimal(1);
                this.txtCOdenen_TextChanged(sender, e);
                this.ckuradi = "TL";
                this.label42.Visible = false;
                this.lblCDoviz2.Visible = false;
                this.txtCTutar.Visible = false;
            }
            if (this.cbCKur.SelectedIndex == 1)
            {
                this.daTahsilat = new SqlCeDataAdapter("SELECT dv_satis FROM tbdoviz2008 as d,tbkurlar as k WHERE d.dv_kurno=k.kr_no AND k.kr_adi='USD' ", DataAccessLayer.Connection());
                // A lookup that finds no row leaves kur at 0; the guard in txtCOdenen_TextChanged
                // then skips the recompute, and txtCTutar keeps its old text.
                this.kur = Convert.ToDecimal(this.daTahsilat.SelectCommand.ExecuteScalar());
                this.txtCOdenen_TextChanged(sender, e);
                this.ckuradi = "USD";
                this.label42.Visible = true;
                this.lblCDoviz2.Visible = true;
                this.txtCTutar.Visible = true;
            }
            if (this.cbCKur.SelectedIndex == 2)
            {
                this.daTahsilat = new SqlCeDataAdapter("SELECT dv_satis FROM tbdoviz2008 as d,tbkurlar as k WHERE d.dv_kurno=k.kr_no AND k.kr_adi='EUR' ", DataAccessLayer.Connection());
                this.kur = Convert.ToDecimal(this.daTahsilat.SelectCommand.ExecuteScalar());
                this.txtCOdenen_TextChanged(sender, e);
                this.ckuradi = "EUR";
                this.label42.Visible = true;
                this.lblCDoviz2.Visible = true;
                this.txtCTutar.Visible = true;
            }
            if (this.cbCKur.SelectedIndex == 3)
            {
                this.daTahsilat = new SqlCeDataAdapter("SELECT dv_satis FROM tbdoviz2008 as d,tbkurlar as k WHERE d.dv_kurno=k.kr_no AND k.kr_adi='GBP' ", DataAccessLayer.Connection());
                this.kur = Convert.ToDecimal(this.daTahsilat.SelectCommand.ExecuteScalar());
                this.txtCOdenen_TextChanged(sender, e);
                this.ckuradi = "GBP";
                this.label42.Visible = true;
                this.lblCDoviz2.Visible = true;
                this.txtCTutar.Visible = true;
            }
        }

        private void txtCTutar_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The check total is computed as kur / parite * amount. Example: kur 32, parite 1, amount
        /// 5 gives 160, shown as "160.00". If kur or parite is not positive, or the amount does not
        /// parse, the total is left unchanged.
        /// </summary>
        private void txtCOdenen_TextChanged(object sender, EventArgs e)
        {
            decimal odenen;
            if ((this.kur > 0) && decimal.TryParse(this.txtCOdenen.Text, out odenen) && (this.parite > 0))
            {
                decimal tutar = this.kur / this.parite * odenen;
                this.txtCTutar.Text = string.Format("{0:#,0.00}", tutar);
            }
        }

        /// <summary>
        /// The note section uses the same formula with skur; for example skur 2, parite 4, amount
        /// 10 gives 0.5 * 10 = 5, shown as "5.00".
        /// </summary>
        private void txtSOdenen_TextChanged(object sender, EventArgs e)
        {
            decimal odenen;
            if ((this.skur > 0) && decimal.TryParse(this.txtSOdenen.Text, out odenen) && (this.parite > 0))
            {
                decimal tutar = this.skur / this.parite * odenen;
                this.txtSTutar.Text = string.Format("{0:#,0.00}", tutar);
            }
        }

        /// <summary>
        /// The note section works like the check section: skur holds the rate, and label18,
        /// txtSTutar and lblSDoviz show only for a foreign currency.
        /// </summary>
        private void cbSKur_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cbSKur.SelectedIndex == 0)
            {
                this.skur = Convert.ToDecimal(1);
                this.txtSOdenen_TextChanged(sender, e);
                this.skuradi = "TL";
                this.label18.Visible = false;
                this.txtSTutar.Visible = false;
                this.lblSDoviz.Visible = false;
            }
            if (this.cbSKur.SelectedIndex == 1)
            {
                this.daTahsilat = new SqlCeDataAdapter("SELECT dv_satis FROM tbdoviz2008 as d,tbkurlar as k WHERE d.dv_kurno=k.kr_no AND k.kr_adi='USD' ", DataAccessLayer.Connection());
                // Storing skur before calling the recompute makes the note total use the newly
                // loaded rate.
                this.skur = Convert.ToDecimal(this.daTahsilat.SelectCommand.ExecuteScalar());
                this.txtSOdenen_TextChanged(sender, e);
                this.skuradi = "USD";
                this.label18.Visible = true;
                this.txtSTutar.Visible = true;
                this.lblSDoviz.Visible = true;
            }
            if (this.cbSKur.SelectedIndex == 2)
            {
                this.daTahsilat = new SqlCeDataAdapter("SELECT dv_satis FROM tbdoviz2008 as d,tbkurlar as k WHERE d.dv_kurno=k.kr_no AND k.kr_adi='EUR' ", DataAccessLayer.Connection());
                this.skur = Convert.ToDecimal(this.daTahsilat.SelectCommand.ExecuteScalar());
                this.txtSOdenen_TextChanged(sender, e);
                this.skuradi = "EUR";
                this.label18.Visible = true;
                this.txtSTutar.Visible = true;
                this.lblSDoviz.Visible = true;
            }
            if (this.cbSKur.SelectedIndex == 3)
            {
                this.daTahsilat = new SqlCeDataAdapter("SELECT dv_satis FROM tbdoviz2008 as d,tbkurlar as k WHERE d.dv_kurno=k.kr_no AND k.kr_adi='GBP' ", DataAccessLayer.Connection());
                this.skur = Convert.ToDecimal(this.daTahsilat.SelectCommand.ExecuteScalar());
                this.txtSOdenen_TextChanged(sender, e);
                this.skuradi = "GBP";
                this.label18.Visible = true;
                this.txtSTutar.Visible = true;
                this.lblSDoviz.Visible = true;
            }
        }

        /// <summary>
        /// Enter passes through untouched. Backspace, comma, period and the digits 0 to 9 are
        /// accepted, and every other character is swallowed by setting Handled.
        /// </summary>
        private void txtSOdenen_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Convert.ToChar(e.KeyChar) != '\r')
            {
                // Both separators can be typed, but decimal.TryParse uses the current culture.
                // With a culture whose decimal separator is a period, "1,5" parses as 15 because
                // the comma counts as a group separator. Text with two separators that fails to
                // parse leaves the totals unchanged.
                if ((Convert.ToChar(e.KeyChar) == '\b') || (Convert.ToChar(e.KeyChar) == ',') || (Convert.ToChar(e.KeyChar).ToString() == "."))
                {
                    e.Handled = false;
                }
                else if ((Convert.ToChar(e.KeyChar) < '0') || (Convert.ToChar(e.KeyChar) > '9'))
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Number fields such as this one use the same filter, so commas and periods can be typed
        /// into them as well.
        /// </summary>
        private void txtSenetNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Convert.ToChar(e.KeyChar) != '\r')
            {
                if ((Convert.ToChar(e.KeyChar) == '\b') || (Convert.ToChar(e.KeyChar) == ',') || (Convert.ToChar(e.KeyChar).ToString() == "."))
                {
                    e.Handled = false;
                }
                else if ((Convert.ToChar(e.KeyChar) < '0') || (Convert.ToChar(e.KeyChar) > '9'))
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// This is the same filter as for the note amount, applied to the check-number box.
        /// </summary>
        private void txtCekNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Convert.ToChar(e.KeyChar) != '\r')
            {
                if ((Convert.ToChar(e.KeyChar) == '\b') || (Convert.ToChar(e.KeyChar) == ',') || (Convert.ToChar(e.KeyChar).ToString() == "."))
                {
                    e.Handled = false;
                }
                else if ((Convert.ToChar(e.KeyChar) < '0') || (Convert.ToChar(e.KeyChar) > '9'))
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// This is the same digit-and-separator filter, applied to the account box.
        /// </summary>
        private void txtHesap_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Convert.ToChar(e.KeyChar) != '\r')
            {
                if ((Convert.ToChar(e.KeyChar) == '\b') || (Convert.ToChar(e.KeyChar) == ',') || (Convert.ToChar(e.KeyChar).ToString() == "."))
                {
                    e.Handled = false;
                }
                else if ((Convert.ToChar(e.KeyChar) < '0') || (Convert.ToChar(e.KeyChar) > '9'))
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// This filter limits the check amount to text that txtCOdenen_TextChanged can try to
        /// parse.
        /// </summary>
        private void txtCOdenen_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Convert.ToChar(e.KeyChar) != '\r')
            {
                if ((Convert.ToChar(e.KeyChar) == '\b') || (Convert.ToChar(e.KeyChar) == ',') || (Convert.ToChar(e.KeyChar).ToString() == "."))
                {
                    e.Handled = false;
                }
                else if ((Convert.ToChar(e.KeyChar) < '0') || (Convert.ToChar(e.KeyChar) > '9'))
                {
                    e.Handled = true;
                }
            }
        }

        private void txtKTutar_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Convert.ToChar(e.KeyChar) != '\r')
            {
                if ((Convert.ToChar(e.KeyChar) == '\b') || (Convert.ToChar(e.KeyChar) == ',') || (Convert.ToChar(e.KeyChar).ToString() == "."))
                {
                    e.Handled = false;
                }
                else if ((Convert.ToChar(e.KeyChar) < '0') || (Convert.ToChar(e.KeyChar) > '9'))
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// This filter limits the cash amount to digits and separators before txtOdenen_TextChanged
        /// parses it.
        /// </summary>
        private void txtOdenen_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Convert.ToChar(e.KeyChar) != '\r')
            {
                if ((Convert.ToChar(e.KeyChar) == '\b') || (Convert.ToChar(e.KeyChar) == ',') || (Convert.ToChar(e.KeyChar).ToString() == "."))
                {
                    e.Handled = false;
                }
                else if ((Convert.ToChar(e.KeyChar) < '0') || (Convert.ToChar(e.KeyChar) > '9'))
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// The converted cash total gets the same filter; the "#,0.00" output it receives already
        /// contains only these characters.
        /// </summary>
        private void txtNakitTutar_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Convert.ToChar(e.KeyChar) != '\r')
            {
                if ((Convert.ToChar(e.KeyChar) == '\b') || (Convert.ToChar(e.KeyChar) == ',') || (Convert.ToChar(e.KeyChar).ToString() == "."))
                {
                    e.Handled = false;
                }
                else if ((Convert.ToChar(e.KeyChar) < '0') || (Convert.ToChar(e.KeyChar) > '9'))
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// The rate box is filtered too, so a typed rate holds only digits and separators.
        /// </summary>
        private void txtKur_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Convert.ToChar(e.KeyChar) != '\r')
            {
                if ((Convert.ToChar(e.KeyChar) == '\b') || (Convert.ToChar(e.KeyChar) == ',') || (Convert.ToChar(e.KeyChar).ToString() == "."))
                {
                    e.Handled = false;
                }
                else if ((Convert.ToChar(e.KeyChar) < '0') || (Convert.ToChar(e.KeyChar) > '9'))
                {
                    e.Handled = true;
                }
            }
        }

        private void txtSTutar_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtSOdenen_TextChanged_1(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Each focus handler records in _txt the box that gained focus, then shows the keypad
        /// panel above the other controls. While that panel is visible, mniKaydet_Click refuses to
        /// save.
        /// </summary>
        private void txtOdenen_GotFocus(object sender, EventArgs e)
        {
            this._txt = this.txtOdenen;
            this.pnlKeypad.Visible = true;
            this.pnlKeypad.BringToFront();
        }

        private void txtKTutar_GotFocus(object sender, EventArgs e)
        {
            this._txt = this.txtKTutar;
            this.pnlKeypad.Visible = true;
            this.pnlKeypad.BringToFront();
        }

        private void txtCOdenen_GotFocus(object sender, EventArgs e)
        {
            this._txt = this.txtCOdenen;
            this.pnlKeypad.Visible = true;
            this.pnlKeypad.BringToFront();
        }

        private void txtSOdenen_GotFocus(object sender, EventArgs e)
        {
            this._txt = this.txtSOdenen;
            this.pnlKeypad.Visible = true;
            this.pnlKeypad.BringToFront();
        }

        private void txtKur_GotFocus(object sender, EventArgs e)
        {
            this._txt = this.txtKur;
            this.pnlKeypad.Visible = true;
            this.pnlKeypad.BringToFront();
        }

        /// <summary>
        /// The textBox5 to textBox8 handlers repeat the same numeric filter.
        /// </summary>
        private void textBox5_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Convert.ToChar(e.KeyChar) != '\r')
            {
                if ((Convert.ToChar(e.KeyChar) == '\b') || (Convert.ToChar(e.KeyChar) == ',') || (Convert.ToChar(e.KeyChar).ToString() == "."))
                {
                    e.Handled = false;
                }
                else if ((Convert.ToChar(e.KeyChar) < '0') || (Convert.ToChar(e.KeyChar) > '9'))
                {
                    e.Handled = true;
                }
            }
        }

        private void textBox6_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Convert.ToChar(e.KeyChar) != '\r')
            {
                if ((Convert.ToChar(e.KeyChar) == '\b') || (Convert.ToChar(e.KeyChar) == ',') || (Convert.ToChar(e.KeyChar).ToString() == "."))
                {
                    e.Handled = false;
                }
                else if ((Convert.ToChar(e.KeyChar) < '0') || (Convert.ToChar(e.KeyChar) > '9'))
                {
                    e.Handled = true;
                }
            }
        }

        private void textBox7_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Convert.ToChar(e.KeyChar) != '\r')
            {
                if ((Convert.ToChar(e.KeyChar) == '\b') || (Convert.ToChar(e.KeyChar) == ',') || (Convert.ToChar(e.KeyChar).ToString() == "."))
                {
                    e.Handled = false;
                }
                else if ((Convert.ToChar(e.KeyChar) < '0') || (Convert.ToChar(e.KeyChar) > '9'))
                {
                    e.Handled = true;
                }
            }
        }

        private void textBox8_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Convert.ToChar(e.KeyChar) != '\r')
            {
                if ((Convert.ToChar(e.KeyChar) == '\b') || (Convert.ToChar(e.KeyChar) == ',') || (Convert.ToChar(e.KeyChar).ToString() == "."))
                {
                    e.Handled = false;
                }
                else if ((Convert.ToChar(e.KeyChar) < '0') || (Convert.ToChar(e.KeyChar) > '9'))
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// The padded string is cut into satir slices of width bitis - baslangic. Each slice gets
        /// baslangic leading spaces and a closing '#'. Example: "ABCDE", baslangic 2, bitis 6,
        /// satir 2 gives width 4 and the result "  ABCD#  E   #".
        /// </summary>
        public string boslukayarla(string deger, int baslangic, int bitis, int satir)
        {
            int genislik = bitis - baslangic;
            string girinti = "";
            string sonuc = "";
            string dolgu = "";
            for (int i = 0; i < baslangic; i++)
            {
                girinti = girinti + " ";
            }
            // When eksik is 0 or more, the loop adds eksik + 1 spaces, one more than the slices
            // need. When deger is longer than width * satir, eksik is negative, nothing is added,
            // and the text past the last slice is dropped.
            int eksik = (genislik * satir) - deger.Length;
            for (int j = 0; j <= eksik; j++)
            {
                dolgu = dolgu + " ";
            }
            deger = deger + dolgu;
            for (int k = 0; k < satir; k++)
            {
                // If bitis is less than baslangic the width is negative, and Substring throws
                // ArgumentOutOfRangeException; a satir of 0 yields an empty result.
                sonuc = sonuc + girinti + deger.Substring(genislik * k, genislik) + "#";
            }
            return tools.Turkcelestir(sonuc);
        }

        /// <summary>
        /// The string is padded on the right to karakter characters, for example "AB" with 5 gives
        /// "AB   ". A string already that long or longer is returned unchanged, never cut.
        /// </summary>
        public string sonunuboslukekle(string deger, int karakter)
        {
            int length = deger.Length;
            if (length < karakter)
            {
                for (int i = 1; i <= (karakter - length); i++)
                {
                    deger = deger + " ";
                }
            }
            return deger;
        }

        /// <summary>
        /// This works like boslukayarla, but it right-aligns deger2 and deger3 to boslukekle
        /// characters with leading spaces. deger2 is added to the end of the first slice and deger3
        /// to every later slice. Example: "ABCDE", "12", "", baslangic 0, bitis 4, satir 2,
        /// boslukekle 3 gives "ABCD 12#E      #".
        /// </summary>
        public string boslukayarla4(string deger, string deger2, string deger3, int baslangic, int bitis, int satir, int boslukekle)
        {
            int genislik = bitis - baslangic;
            string girinti = "";
            string sonuc = "";
            string digerSatirlar = "";
            string ilkSatir = "";
            string dolgu = "";
            int sayac = 0;
            while (sayac < baslangic)
            {
                girinti = girinti + " ";
                sayac++;
            }
            int eksik = (genislik * satir) - deger.Length;
            for (int i = 0; i <= eksik; i++)
            {
                dolgu = dolgu + " ";
            }
            deger = deger + dolgu;
            // Left padding only lengthens; a deger2 or deger3 longer than boslukekle is kept whole
            // and pushes that line's '#' further right.
            if (deger2.Length < boslukekle)
            {
                while (deger2.Length < boslukekle)
                {
                    deger2 = " " + deger2;
                }
            }
            if (deger3.Length < boslukekle)
            {
                while (deger3.Length < boslukekle)
                {
                    deger3 = " " + deger3;
                }
            }
            // j == 0 and j != 0 together cover every iteration, so the first line always comes
            // before the rest in the joined result.
            for (int j = 0; j < satir; j++)
            {
                if (j == 0)
                {
                    ilkSatir = ilkSatir + girinti + deger.Substring(genislik * j, genislik) + deger2 + "#";
                }
                if (j != 0)
                {
                    digerSatirlar = digerSatirlar + girinti + deger.Substring(genislik * j, genislik) + deger3 + "#";
                }
            }
            sonuc = ilkSatir + digerSatirlar;
            return tools.Turkcelestir(sonuc);
        }
    }
}
