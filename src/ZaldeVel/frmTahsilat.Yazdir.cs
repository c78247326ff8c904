/*
 * Prints a collection receipt for the current account and drives the form's numeric keypad and
 * card payment-plan list. The print handler saves the entry if needed, reads the balance, builds
 * the receipt text with boslukayarla, and then sends it to one of two thermal printers or to a
 * serial port, depending on registry settings. DataAccessLayer.Belge.Yazdir records whether
 * printing succeeded. The keypad handlers build a number in lblTutarVisibled, and OK copies it
 * into the textbox held in _txt.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.Threading;
using System.IO.Ports;

namespace ZaldeVel
{
	public partial class frmTahsilat : System.Windows.Forms.Form
	{
		/// <summary>
		/// Account number, name and staff name come from shared DataAccessLayer state, so an
		/// account must already be selected before printing.
		/// </summary>
		private void mniYazdir_Click(object sender, System.EventArgs e)
		{
				int crNo = Convert.ToInt32(DataAccessLayer.Cari.GerekliBilgiler["cr_no"]);
				String crAdi = DataAccessLayer.Cari.GerekliBilgiler["cr_adi"].ToString();
				String temsilciKodu = DataAccessLayer.Personel.Adi.ToString();


                // The menu item is disabled here and re-enabled only after a successful serial
                // print. The thermal and failure paths leave it disabled.
                menuItem1.Enabled = false;
           

				String odenen = this.txtOdenen.Text.ToString();
				String kt = this.txtKTutar.Text.ToString();
				String ct = this.txtCTutar.Text.ToString();
				String st = this.txtSTutar.Text.ToString();

				// Kaydet metodundan içeriye girilmediyse!
                if (!kontrol) Kaydet();
                
				// Cleared before any output, this flag is set true only when a thermal print is
				// accepted. The serial branch never sets it true.
				DataAccessLayer.Belge.Yazdir = false;

				String bakiye = string.Empty;
                decimal tutar=0, kkS=0, ckS=0, stS=0;
                SqlCeDataAdapter adapter = new SqlCeDataAdapter(
                    "SELECT cr_adres, cr_il, cr_ilce, cr_vergidairesi,cr_vergino, bk_bakiye FROM tbcari, tbbakiye WHERE cr_no = bk_carino AND cr_no = " + crNo, DataAccessLayer.Connection());
                DataTable table = new DataTable();
                adapter.Fill(table);

				// The sign of the balance selects the label. For example, -125.5 gives "125.50
				// Borçlu", 80 gives "80.00 Alacaklı", and zero gives just "0.00".
				if (Convert.ToDecimal(table.Rows[0]["bk_bakiye"]) < 0)
				{
                    bakiye = Math.Abs(Convert.ToDecimal(table.Rows[0]["bk_bakiye"])).ToString("0.00") + " Borçlu";
				}
                else if (Convert.ToDecimal(table.Rows[0]["bk_bakiye"]) > 0)
				{
                    bakiye = Convert.ToDecimal(table.Rows[0]["bk_bakiye"]).ToString("0.00") + " Alacaklı";
                }
                else
                {
                    bakiye = "0.00";
                }


				// A multiline TextBox is used here only as a string buffer for the receipt lines.
				// It is never shown.
				TextBox tmpTxt = new TextBox();
				tmpTxt.Multiline = true;
				tmpTxt.Text += boslukayarla("", 0,0,1);


                // Empty fields count as zero. Text that is not a number makes Convert.ToDecimal
                // throw, and nothing here catches it.
                if (odenen.ToString() != "") tutar = Convert.ToDecimal(odenen);
                if (kt.ToString() != "") kkS = Convert.ToDecimal(kt);
                if (ct.ToString() != "") ckS = Convert.ToDecimal(ct);
                if (st.ToString() != "") stS = Convert.ToDecimal(st);
                       
			
				// Termal defaults to false when the value is absent, but OpenSubKey returns null
				// if the "Mobile Beldelix" key itself is missing, so this line then throws.
				Boolean Termal = Convert.ToBoolean(Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Mobile Beldelix").GetValue("Termal", false));

				// Ekrana çıkacak olan her ayar Termal seçeneğine bağlı! (Margin olayı)

				int ilk = 60;
				int ikinci = 10;
				// In thermal mode, the values passed to boslukayarla change from 60 and 10 to 40
				// and 0.
				if (Termal)
				{
					ilk = 40;
					ikinci = 0;
				}		
				

                tmpTxt.Text += this.boslukayarla("TAHSİLAT MAKBUZU", 15, ilk, 1);
				tmpTxt.Text += boslukayarla("", 1, ilk, 1);
				tmpTxt.Text += boslukayarla(crAdi.ToString(), ikinci, ilk, 1);
				tmpTxt.Text += boslukayarla("", 1, ilk, 1);
			    tmpTxt.Text += boslukayarla(temsilciKodu.ToString() + "          " + DateTime.Now.ToString("dd.MM.yyyy HH:mm"), ikinci, ilk,1 );
				tmpTxt.Text += boslukayarla("", 1, ilk, 1);
                tmpTxt.Text += boslukayarla("Nakit         : " + tutar.ToString("0.00"), ikinci, ilk, 1);
                tmpTxt.Text += boslukayarla("Çek           : " + ckS.ToString("0.00"), ikinci, ilk, 1);
                tmpTxt.Text += boslukayarla("Kredi Kartı   : " + kkS.ToString("0.00"), ikinci, ilk, 1);
                tmpTxt.Text += boslukayarla("Senet         : " + stS.ToString("0.00"), ikinci, ilk, 1);
				tmpTxt.Text += boslukayarla("", 1, ilk, 1);
                // The total is the sum of all four payment kinds. For example, Nakit 100 and Çek
                // 50, with the others empty, print "Toplam : 150.00".
                tmpTxt.Text += boslukayarla("Toplam        : " + (tutar+kkS+ckS+stS).ToString("0.00"), ikinci, ilk, 1);
				tmpTxt.Text += boslukayarla("", 1, ilk, 2);
				tmpTxt.Text += boslukayarla("   Teslim Alan        Teslim Eden", 5, ilk, 1);
				tmpTxt.Text += boslukayarla("  ", 5, ilk, 1);
				tmpTxt.Text += boslukayarla("Bakiye : " + bakiye, 5, ilk, 1);
                tmpTxt.Text += boslukayarla(" ", 0, ilk, 2);
                tmpTxt.Text += boslukayarla(" ", 0, ilk, 5);


				if (Termal)
				{
                    // The TermalCihaz value defaults to "0". A value other than "0" or "1" matches
                    // no case, so nothing is printed and the flag stays false.
                    string termalDeger = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Mobile Beldelix").GetValue("TermalCihaz", "0").ToString();

                    switch (termalDeger)
                    {
                        // Bluebird thermal printer
                        case "0":

                            Bluebird.Printer.Printer prn = new Bluebird.Printer.Printer();
                            try
                            {
                                // If the port fails to open, the user is told and the handler
                                // returns. The flag stays false and the form stays open.
                                prn.Open(1);
                            }
                            catch
                            {
                                MessageBox.Show("Termal yazıcıya yazdırma işlemi başlatılamadı. Lütfen yazıcı ayarlarınızı kontrol edin. Termal yazıcı kullanmıyorsanız Servis->Ayarlar->Opsiyonel bölümünden \"Termal Yazıcı Kullan\"ın işaretini kaldırın.", "Hata!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }

                            // The '#' separators in the buffer are stripped for this printer. The
                            // M3 path splits on them instead.
                            if (prn.PrintText(tmpTxt.Text.ToString().Replace("#", ""), 1))
                            {
                                DataAccessLayer.Belge.Yazdir = true;
                                MessageBox.Show("Veriler termal yazıcıya gönderildi.", "Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else
                            {
                                // If PrintText reports failure, the printer is closed before the
                                // warning so the device is released.
                                prn.Close();
                                MessageBox.Show("Belge termal yazıcıya yazdırılamadı. Lütfen yazıcı ayarlarınızı kontrol edin. Termal yazıcı kullanmıyorsanız Servis->Ayarlar->Opsiyonel bölümünden \"Termal Yazıcı Kullan\"ın işaretini kaldırın.", "Hata!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }


                            while (prn.WaitUntilPrintEnd() == 3) ;
                            // The code polls WaitUntilPrintEnd until its result is no longer 3,
                            // and only then closes the printer.
                            prn.Close();

                            break;

                        // M3 thermal printer
                        case "1":

                            tools.Form_Main m = new tools.Form_Main();
                            // The buffer is split on '#' into separate lines, and the flag takes
                            // whatever PrintToM3 returns.
                            DataAccessLayer.Belge.Yazdir = m.PrintToM3(tmpTxt.Text.Split('#'));

                            break;
                    }

                    
				}
				else
				{
                    SerialPort _serialPort = new SerialPort();
					try
					{
                        // A missing COMMax value makes ToString throw. That throw is inside the
                        // outer try, so it ends in the generic serial failure message.
                        _serialPort.PortName = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Mobile Beldelix").GetValue("COMMax").ToString();
                        // The default baud rate is 9600.
                        _serialPort.BaudRate = Convert.ToInt32(Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Mobile Beldelix").GetValue("BaudRate","9600"));
                        _serialPort.Parity = Parity.None;
                        _serialPort.DataBits = 8;
                        _serialPort.StopBits = StopBits.One;
                        // Reads and writes time out after 500 ms, so an unresponsive printer
                        // raises an exception that the outer catch handles.
                        _serialPort.ReadTimeout = 500;
                        _serialPort.WriteTimeout = 500;

                        try
                        {
                            _serialPort.Open();
                        }
                        catch
                        {
                            MessageBox.Show(_serialPort.PortName + " portu açılamadı. Lütfen yazıcınızı ve port ayarlarını kontrol edin. Servis->Ayarlar->Bağlantılar bölümünden, sağlıklı çalıştığından emin olduğunuz port adresini belirtin.", "Hata!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }


						string maks=null;
						int i=0,k=0;
						maks = tmpTxt.Text;
						// The text is split on '|' and then on '#', and each piece is written as
						// its own line. For example, "A|B#C" sends A, B and C on three lines.
						string[] lines = maks.Split('|');
						
						for(i=0;i<=lines.Length-1;i++)
						{
							string[] words = lines[i].Split('#');
							for(k=0;k<=words.Length-1;k++)
							{
								_serialPort.WriteLine(words[k]);
								// A 50 ms pause follows every line written to the port.
								Thread.Sleep(50);

							}
						}
										
						_serialPort.Close();

						MessageBox.Show("Veriler yazıcıya gönderildi.","Bilgi",MessageBoxButtons.OK,MessageBoxIcon.Information);
						menuItem1.Enabled = true;
                        // On success, the form closes right after the confirmation message.
                        Close();
					}
					catch
					{
						DataAccessLayer.Belge.Yazdir = false;
						_serialPort.Close();
						// Setting kontrol makes the next print attempt skip Kaydet.
						this.kontrol = true;
						menuItem1.Enabled = false;
						MessageBox.Show("Belge seri porta yazdırılamadı. Lütfen yazıcınızı ve port ayarlarını kontrol edin. Servis->Ayarlar->Bağlantılar bölümünden, sağlıklı çalıştığından emin olduğunuz port adresini belirtin.","Hata!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
				}
		}

		

		private void mniGeri_Click(object sender, System.EventArgs e)
		{
            // Closes the form without saving or printing anything.
            Close();
		}

        private void btnX_Click(object sender, EventArgs e)
        {
            // Hiding the keypad also throws away any partly typed amount.
            this.lblTutarVisibled.Text = "";
            pnlKeypad.Visible = false;
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            // This guard keeps Substring from getting a length of -1 when the display is already
            // empty.
            if (lblTutarVisibled.Text.Length > 0)
            {
                this.lblTutarVisibled.Text = this.lblTutarVisibled.Text.Substring(0, lblTutarVisibled.Text.Length - 1);
            }
        }

        private void btnC_Click(object sender, EventArgs e)
        {
            this.lblTutarVisibled.Text = "";
        }

        private void btn1_Click(object sender, EventArgs e)
        {
            // The clicked button's caption is appended, so one handler can serve every key whose
            // caption is the character to add.
            this.lblTutarVisibled.Text += ((Button)sender).Text;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // An empty entry is rejected with a message and the keypad stays open.
            if (lblTutarVisibled.Text.Length == 0)
            {
                MessageBox.Show("Ürün miktarı girmediniz.", "Hata!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // Group separators added by the display formatting are removed before the value is
                // copied to the target textbox.
                _txt.Text = lblTutarVisibled.Text.Replace(System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator,"");
                // With a comma group separator, "1,234.50" reaches _txt as "1234.50". The display
                // is then cleared and the keypad hidden.
                lblTutarVisibled.Text = "";
                pnlKeypad.Visible = false;
            }
        }

        private void lblTutar_TextChanged(object sender, EventArgs e)
        {
            this.lblTutarVisibled.Text = lblTutarVisibled.Text;
            try
            {
                // The format "#,#.00" turns "1234.5" into "1,234.50" under a culture that uses a
                // comma as the group separator. Input that cannot be converted, such as an empty
                // string, throws, and the empty catch leaves the text unchanged.
                this.lblTutarVisibled.Text = Convert.ToDecimal(lblTutarVisibled.Text).ToString("#,#.00");
            }
            catch
            {
            }
        }

        private void cbKK_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The plan list is cleared first, so plans from the previous card disappear even
                // when the query below fails or finds nothing.
                cmbOdemePlani.DataSource = new System.Data.DataTable();
            }
            catch
            {
            }

            try
            {
                DataTable table = new DataTable();
                // Only plans that are active now are selected, meaning their start is at or before
                // now and their end is after now. The timestamps are compared as "yyyy.MM.dd
                // HH:mm:ss" strings, and quotes in the card id are doubled.
                table = tools.ExecuteTableCE("SELECT bkp_id, bkp_adi FROM tbbankakredikartiplan WHERE bkp_bastarih<='" + DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss") + "' AND bkp_bittarih>'" + DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss") + "' AND bkp_kartid='" + Convert.ToString(cbKK.SelectedValue).Replace("'", "''") + "' ORDER BY bkp_adi");

                if (table.Rows.Count > 0)
                {
                    cmbOdemePlani.DataSource = table.DefaultView;
                    cmbOdemePlani.DisplayMember = "bkp_adi";
                    cmbOdemePlani.ValueMember = "bkp_id";
                    // The first plan is preselected. If there are no rows, the list stays empty.
                    cmbOdemePlani.SelectedIndex = 0;
                }
            }
            catch
            {
            }
        }

        private void pnlKeypad_EnabledChanged(object sender, EventArgs e)
        {

        }


        protected override void Dispose( bool disposing )
		{
			// Child components are disposed only when disposing is true. The base class always
			// runs.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	}
}
