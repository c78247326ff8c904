/*
 * Moves data between the handheld's local database and the web service, all through static members
 * of the partial class tools. The staff download parks the current rows under negated keys,
 * fetches active staff page by page through wsDownData, and then either drops the parked rows or
 * restores them. Each upload method selects the pending local records of one kind and passes them
 * to its wsSend call, then reads webServiceResult as the server's reply. The ids that the reply
 * lists as transferred or duplicate are kept only when they are all digits, and they form a comma
 * list that drives the deletes of those records and their linked rows. When the send call returns
 * false, nothing is deleted.
 */
using System;
using System.Data;

using System.Data.SqlServerCe;


using System.Net.Sockets;

using System.Windows.Forms;

using Microsoft.WindowsCE.Forms;

using System.Xml.Serialization;


using M3PosDllNet;

using Bluebird.Printer;



	public partial class tools {

		//####################################################################################################################################################
		// BELDELIX PROGRAMI AKTARIM

		//####################################################################################################################################################

		public static void wsDownPersonel() {
			// The caller's truncate setting is copied before the method changes the shared
			// _isTruncateTable field, so both the success path and the catch can put it back.
			bool truncateFlag		= _isTruncateTable;

			// The page size is also the end test: a page that returns exactly this many rows makes
			// the loop ask for another one.
			int SendRecordsPerPage	= 500; // sayfa başındaki kayıt sayısı
			int countRecordsPerPage	= 0;
			int CurrPage			= 0;

			// Tells the catch whether the key negation has already run, so it only undoes a change
			// that was actually made.
			bool rowsParked			= false;

			try {
				// Negating every key parks the old rows in the negative range, so fresh rows from
				// the server can be inserted beside them without a key clash. The negated rows
				// remain as a backup until the download finishes.
				ExecuteNonQueryCE("UPDATE tbpersonel SET ps_no=-ps_no");
				// From this point the table holds negated rows, so a failure must restore them.
				// Before it nothing has changed and the catch leaves the table alone.
				rowsParked = true;
				// No page may empty the table now: the parked rows are the backup, and they are
				// removed once the download succeeds.
				_isTruncateTable = false;

				string queryFields		= "ps_no, ps_adi, ps_durum, ps_kulladi, ps_sifre, ps_salt, ps_rut, ps_sube, ps_depo, ps_grup, ps_iskontolimiti";
				do {
					// Each call adds a clause that pages through active staff (ps_durum 'A') in
					// ps_no order. Page 0 gives "LIMIT 0,500" and page 2 gives "LIMIT 1000,500".
					// The fixed order keeps consecutive pages from overlapping.
					countRecordsPerPage = wsDownData(
						  queryFields
						, queryFields
						, "WHERE ps_durum='A' ORDER BY ps_no ASC LIMIT " + (CurrPage * SendRecordsPerPage).ToString() + "," + SendRecordsPerPage.ToString()
						, "tbpersonel"
						, "tbpersonel");
					// Later pages must append, or each page would wipe the one before.
					_isTruncateTable = false;

					// The loop ends on the first page that returns fewer than 500 rows. With
					// exactly 1000 active staff, pages 0 and 1 return 500 each, and page 2 returns
					// 0 and stops the loop, so one extra request is made.
					CurrPage++;
				} while (countRecordsPerPage == SendRecordsPerPage);

				// The caller's truncate setting is restored so later downloads get the value it
				// had on entry.
				_isTruncateTable = truncateFlag;
				// The download succeeded, so the parked old rows are no longer needed.
				ExecuteNonQueryCE("DELETE FROM tbpersonel WHERE ps_no<0");
			} catch {
				// The flag is restored before anything else, so the shared value is right
				// whichever step failed, including the first UPDATE.
				_isTruncateTable = truncateFlag;
				if (rowsParked) {
					// On failure any partly downloaded positive rows are removed first. The old
					// rows are then turned back to positive keys, which returns the table to its
					// state before the call.
					ExecuteNonQueryCE("DELETE FROM tbpersonel WHERE ps_no>0");
					// This second negation turns a parked row such as -7 back to 7. It must follow
					// the DELETE above, or the restored keys could clash with downloaded rows that
					// use the same numbers.
					ExecuteNonQueryCE("UPDATE tbpersonel SET ps_no=-ps_no");
				}
				// The caller reports the failed download, as for any other step.
				throw;
			}
		}

		/// <summary>
		/// Returns true only for a non-empty string of the ASCII digits 0 to 9. For example, "0042"
		/// passes, while "-5", "1.5", "12 " and "" fail. Ids from the reply are pasted directly
		/// into "IN (...)" lists, so this check keeps those lists to numbers and commas.
		/// </summary>
		private static bool IsNumericId(string value) {
			if (value == null || value.Length == 0) {
				return false;
			}
			foreach (char c in value) {
				if (c < '0' || c > '9') {
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Sends every order that still has basket rows in tbsipsatsepet. The join with tbcari adds
		/// the customer code cr_kod, so an order whose customer row is missing from tbcari is
		/// neither sent nor deleted.
		/// </summary>
		public static void wsUpSiparis() {
			DataRowCollection drc = ExecuteCE(
				"SELECT sipsat_id, sipsat_doviz, sipsat_kur, sipsat_seribelgeno, sipsat_belgeno, sipsat_tarih, sipsat_carino, sipsat_tutar, sipsat_opsiyon, sipsat_aciklama, sipsat_muhonay, sipsat_carisube, cr_kod "
				+ "FROM tbsipsat, tbcari "
				+ "WHERE sipsat_id IN (SELECT DISTINCT(sipsatsp_satisno) FROM tbsipsatsepet) AND cr_no=sipsat_carino");
			// With nothing to send, only a log line is written and the web service is not called.
			if (drc.Count == 0) {
				LogaYaz(DateTime.Now.ToString(), "Sipariş Aktarımı", "Sipariş bulunamadı.");
				return;
			}
			// A false return leaves every order in place for the next run, and the user sees the
			// reply text held in webServiceResult.
			if (!wsSendOrders(drc)) {
				MessageBox.Show("Siparişler gönderilemedi.\n\n" + webServiceResult, "Hata!", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			string	indeks;
			// Duplicates count as delivered: the server already holds them, so they are deleted
			// locally just like new transfers.
			indeks = Between(webServiceResult, @"<transferreds>", @"</transferreds>") + Between(webServiceResult, "<duplicates>", "</duplicates>");
			string	SilinecekAlisSatisNolari = "";

			int x;
			// Walks the joined text one id at a time. For
			// "<client_id>12</client_id><client_id>15</client_id>", the first pass cuts the text
			// to "12</client_id><client_id>15</client_id>" and reads "12". The next IndexOf skips
			// the old closing tag, finds the second opening tag and yields "15".
			while (true) {
				// 11 is the length of "<client_id>"; the Substring below skips past the opening
				// tag.
				x = indeks.IndexOf("<client_id>"); // 11
				if (x < 0) {
					break;
				}
				indeks = indeks.Substring(x + 11);
				// Assumes each opening tag has a matching closing tag. Without one, IndexOf
				// returns -1 and Substring throws, and nothing gets deleted.
				string clientId = indeks.Substring(0, indeks.IndexOf("</client_id>")).Trim();
				// Ids that are not all digits after Trim are dropped silently. Those records stay
				// in the local tables, and the next run selects them again.
				if (IsNumericId(clientId)) {
					SilinecekAlisSatisNolari = SilinecekAlisSatisNolari + clientId + ",";
				}
			}
			// Removes the trailing comma so the list works inside "IN (...)", e.g. "12,15,"
			// becomes "12,15".
			SilinecekAlisSatisNolari = SilinecekAlisSatisNolari.TrimEnd(',');

			// An empty transposeds element means the server rejected no records. Anything else is
			// shown to the user, but the ids it confirmed are still deleted.
			if (webServiceResult.IndexOf("<transposeds></transposeds>") < 0) {
				MessageBox.Show("Satış faturaları gönderilemedi! Hatalı faturalar olabilir.\n\n" + webServiceResult + "\n\nLütfen kontrol ediniz.", "Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
			}

			// When the server confirmed nothing, no DELETE is run. An empty "IN ()" would be
			// invalid SQL.
			if (SilinecekAlisSatisNolari != "") {
				try {
					// The two deletes do not run as one unit. If the second one throws, the
					// headers are already gone while their basket rows remain.
					ExecuteNonQueryCE("DELETE FROM tbsipsat      WHERE        sipsat_id IN (" + SilinecekAlisSatisNolari + ")");
					ExecuteNonQueryCE("DELETE FROM tbsipsatsepet WHERE sipsatsp_satisno IN (" + SilinecekAlisSatisNolari + ")");
				} catch (Exception ex) {
					// Any delete error is caught here, so the method still logs completion and
					// returns normally, and the caller gets no exception.
					LogaYaz(DateTime.Now.ToString(), "Sipariş Aktarımı", "HATA: Gönderilmiş olan siparişler silinemedi --> " + ex.Message);
					MessageBox.Show("Siparişler gönderildi fakat gönderilmiş olan siparişler el terminalinizden silinirken aşağıdaki hatayla karşılaşıldı.\n\n" + ex.Message, "Hata Kodu: 328");
				}
			}
			// Unlike the other upload methods, this completion line is written even when the reply
			// confirmed no ids.
			LogaYaz(DateTime.Now.ToString(), "Sipariş Aktarımı", "Aktarım tamamlandı.");
		}

		/// <summary>
		/// _satisMi chooses between the sales tables and labels (true) and the purchase ones
		/// (false). The values below are the purchase defaults, and the if replaces them for sales.
		/// </summary>
		public static void wsUpAlisSatis(bool _satisMi) {
			// Satis ozellikleri
			string			gonderimAlani		= "";
			string			SepetTableName		= "tbasepet2008";
			string			AlSatTableName		= "Alis";
			string			AlSatDescription	= "Alış";
			string			extraFields			= "";
			if (_satisMi) {
				// The trailing comma is part of the fragment, so the column list stays valid
				// whether or not it is added.
				gonderimAlani						= "st_gonderim,";
				SepetTableName						= "tbsepet2008";
				AlSatTableName						= "satis";
				AlSatDescription					= "Satış";
				extraFields							= ", st_var, st_var1, st_var2";
			}
			// Gives "tbsatis2008" for sales and "tbAlis2008" for purchases.
			string	BelgeTableName		= "tb" + AlSatTableName + "2008";

			// For sales, the sub-select reads "SELECT DISTINCT sp_satisno FROM tbsepet2008" and
			// the main table is tbsatis2008. For purchases it reads "sp_Alisno FROM tbasepet2008"
			// and the main table is tbAlis2008. The basket column name must therefore be "sp_"
			// followed by the same word used in the table name.
			DataRowCollection drc = ExecuteCE(
				"SELECT st_id, st_doviz, st_odeme, st_kur, st_seribelgeno, st_belgeno, st_belgeturu, st_tarih, st_carino, st_carisube, st_tutar, st_opsiyon, st_aciklama,"
					+ gonderimAlani		
				+ " st_muhonay, cr_kod" + extraFields
				+ " FROM " + BelgeTableName + ", tbcari WHERE st_id IN (SELECT DISTINCT sp_" + AlSatTableName + "no FROM " + SepetTableName
				+ ") AND cr_no=st_carino");

			if (drc.Count == 0) {
				LogaYaz(DateTime.Now.ToString(), AlSatTableName + " Aktarımı", AlSatTableName + " bulunamadı.");
				return;
			}
			
			// As with orders, only invoices that have basket rows and a matching tbcari row reach
			// this call.
			if (!wsSendInvoices(drc, _satisMi)) {
				MessageBox.Show(AlSatTableName + " faturaları gönderilemedi.\n\n" + webServiceResult, "Hata!", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			string	indeks;
			indeks			= Between(webServiceResult, @"<transferreds>", @"</transferreds>") + Between(webServiceResult, "<duplicates>", "</duplicates>");
			string	SilinecekAlisSatisNolari	= "";

			int x;
			while (true) {
				x = indeks.IndexOf("<client_id>"); // 11
				if (x < 0) {
					break;
				}
				indeks					= indeks.Substring(x + 11);
				string clientId = indeks.Substring(0, indeks.IndexOf("</client_id>")).Trim();
				if (IsNumericId(clientId)) {
					SilinecekAlisSatisNolari = SilinecekAlisSatisNolari + clientId + ",";
				}
			}
			SilinecekAlisSatisNolari = SilinecekAlisSatisNolari.TrimEnd(',');

			if (webServiceResult.IndexOf("<transposeds></transposeds>") < 0) {
				MessageBox.Show(AlSatTableName + " faturaları gönderilemedi! Hatalı faturalar olabilir.\n\n" + webServiceResult + "\n\nLütfen kontrol ediniz.", "Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
			}
			// This line is logged before any local delete, and it is logged even when the check
			// above found rejected records.
			LogaYaz(System.DateTime.Now.ToString(), AlSatTableName + " Faturaları Aktarımı", AlSatTableName + " faturaları aktarıldı.");

			if (SilinecekAlisSatisNolari != "") {
				try {
					// The table name is built the same way as BelgeTableName, so the delete
					// targets the table the invoices were read from.
					ExecuteNonQueryCE("DELETE FROM tb" + AlSatTableName + "2008 WHERE st_id IN (" + SilinecekAlisSatisNolari + ")");
					ExecuteNonQueryCE("DELETE FROM " + SepetTableName + " WHERE sp_" + AlSatTableName + "no IN (" + SilinecekAlisSatisNolari + ")");

					// The cash rows' own nk_no values are collected first, because tbodeme2008 and
					// tbkasa2008 point at nk_no, not at the invoice id. This must run before
					// tbnakit2008 is cleared below, or the links would be lost.
					DataRowCollection drNakitNolari = ExecuteCE("SELECT nk_no FROM tbnakit2008 WHERE nk_satisno IN (" + SilinecekAlisSatisNolari + ")");
					string SilinecekNakitNolari = "";
					foreach (DataRow dr in drNakitNolari) {
						SilinecekNakitNolari = SilinecekNakitNolari + dr["nk_no"].ToString() + ",";
					}
					SilinecekNakitNolari = SilinecekNakitNolari.TrimEnd(',');

					// An invoice with no tbnakit2008 rows skips this block, because an empty list
					// would make "IN ()". The ledger deletes below still run.
					if (SilinecekNakitNolari.Length > 0) {
						// LIKE with the prefix ("Satış%" or "Alış%") limits the delete to payment
						// rows of this invoice kind, so rows of the other kind with the same
						// number are kept.
						ExecuteNonQueryCE("DELETE FROM tbodeme2008 WHERE od_satisno IN (" + SilinecekNakitNolari + ") AND od_izahat LIKE '" + AlSatDescription + "%'");
						ExecuteNonQueryCE("DELETE FROM tbkasa2008  WHERE ka_stno     IN (" + SilinecekNakitNolari + ") AND ka_islemad='" + AlSatDescription + " Nakit Tahsilat'");
					}
					// Each ledger delete is also filtered by its description text. Other kinds of
					// record in these tables can share the same numbers.
					ExecuteNonQueryCE("DELETE FROM tbborc2008   WHERE bc_satisno IN (" + SilinecekAlisSatisNolari + ") AND bc_izahat='"   + AlSatDescription + " Fatura'");
					ExecuteNonQueryCE("DELETE FROM tbnakit2008  WHERE nk_satisno IN (" + SilinecekAlisSatisNolari + ") AND nk_izahat='"   + AlSatDescription + " Nakit Tahsilat'");
					ExecuteNonQueryCE("DELETE FROM tbstok2008   WHERE so_islemno IN (" + SilinecekAlisSatisNolari + ") AND so_izahat='"   + AlSatDescription + " Fatura'");
					LogaYaz(DateTime.Now.ToString(), AlSatTableName + " Faturaları Aktarımı", "Gönderilmiş olan faturalar silindi.");
				} catch (Exception ex) {
					LogaYaz(DateTime.Now.ToString(), AlSatTableName + " Faturaları Aktarımı", "HATA: Gönderilmiş olan faturalar silinemedi --> " + ex.Message);
					MessageBox.Show(AlSatTableName + " faturaları gönderildi fakat gönderilmiş olan faturalar el terminalinizden silinirken aşağıdaki hatayla karşılaşıldı.\n\n" + ex.Message, "Hata Kodu: 328");
				}
				// This line sits after the catch, so it is logged even when the deletes failed. It
				// is skipped only when no id was confirmed.
				LogaYaz(System.DateTime.Now.ToString(), AlSatTableName + " Faturaları Aktarımı", "Aktarım tamamlandı.");
			}
		}

		/// <summary>
		/// Stock counts are read from tbstoksayim alone, with no customer join, so every count
		/// header on the device is sent.
		/// </summary>
		public static void wsUpStokSayim() {
			DataRowCollection drStokSayim = ExecuteCE(
				"SELECT stsy_no, stsy_tarih, stsy_depo, stsy_personel, stsy_aciklama FROM tbstoksayim");
			if (drStokSayim.Count == 0) {
				LogaYaz(DateTime.Now.ToString(), "Stok Sayımları Aktarımı", "Stok sayımı bulunamadı.");
				return;
			}

			if (!wsSendStockCounts(drStokSayim)) {
				MessageBox.Show("Sayımlar gönderilemedi.\n\n" + webServiceResult, "Hata!", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			string	indeks;
			indeks			= Between(webServiceResult, @"<transferreds>", @"</transferreds>") + Between(webServiceResult, "<duplicates>", "</duplicates>");
			string	SilinecekAlisSatisNolari	= "";

			int x;
			while (true) {
				x = indeks.IndexOf("<client_id>"); // 11
				if (x < 0) {
					break;
				}
				indeks					= indeks.Substring(x + 11);
				string clientId = indeks.Substring(0, indeks.IndexOf("</client_id>")).Trim();
				if (IsNumericId(clientId)) {
					SilinecekAlisSatisNolari = SilinecekAlisSatisNolari + clientId + ",";
				}
			}
			SilinecekAlisSatisNolari = SilinecekAlisSatisNolari.TrimEnd(',');

			if (webServiceResult.IndexOf("<transposeds></transposeds>") < 0) {
				MessageBox.Show("Sayımlar gönderilemedi! Hatalı faturalar olabilir. Lütfen kontrol ediniz.", "Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
			}

			LogaYaz(DateTime.Now.ToString(), "Sayımların Aktarımı", "Sayımlar aktarıldı.");

			if (SilinecekAlisSatisNolari != "") {
				try {
					// The count header and its lines in tbstoksayimsp use one id list, with
					// stsy_no matched against sysp_stoksayimno.
					ExecuteNonQueryCE("DELETE FROM tbstoksayim   WHERE stsy_no IN (" + SilinecekAlisSatisNolari + ")");
					ExecuteNonQueryCE("DELETE FROM tbstoksayimsp WHERE sysp_stoksayimno IN (" + SilinecekAlisSatisNolari + ")");
					LogaYaz(DateTime.Now.ToString(), "Depo Hareketlerinin Aktarımı", "Gönderilmiş olan depo hareketleri silindi.");
				} catch (Exception ex) {
					LogaYaz(DateTime.Now.ToString(), "Sayımların Aktarımı", "HATA: Gönderilmiş olan sayımlar silinemedi --> " + ex.Message);
					MessageBox.Show("Sayımlar gönderildi fakat gönderilmiş olan ayımlar el terminalinizden silinirken aşağıdaki hatayla karşılaşıldı.\n\n" + ex.Message, "Hata Kodu: 328");
				}
				LogaYaz(System.DateTime.Now.ToString(), "Sayımların Aktarımı", "Aktarım tamamlandı.");
			}
		}

		/// <summary>
		/// Only cash rows tagged 'Nakit Tahsilat' are selected and sent. The join with tbcari drops
		/// any row whose customer is missing.
		/// </summary>
		public static void wsUpNakit() {
			DataRowCollection drc = ExecuteCE(
			"SELECT nk_no, nk_tutar, nk_carino, nk_carisube, nk_islemtarih, nk_belgeno, nk_aciklama, cr_kod, nk_tutarsonbirim, nk_tutarsonkur "
				+ "FROM tbnakit2008, tbcari "
				+ "WHERE nk_izahat='Nakit Tahsilat' AND cr_no=nk_carino");
			
			if (drc.Count == 0) {
				LogaYaz(DateTime.Now.ToString(), "Nakit Tahsilatları Aktarımı", "Nakit tahsilatı bulunamadı.");
				return;
			}

			if (!wsSendCash(drc)) {
				MessageBox.Show("Nakit tahsilatlar gönderilemedi.\n\n" + webServiceResult, "Hata!", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			string	indeks;
			indeks			= Between(webServiceResult, @"<transferreds>", @"</transferreds>") + Between(webServiceResult, "<duplicates>", "</duplicates>");
			string	SilinecekAlisSatisNolari	= "";

			int x;
			while (true) {
				x = indeks.IndexOf("<client_id>"); // 11
				if (x < 0) {
					break;
				}
				indeks					= indeks.Substring(x + 11);
				string clientId = indeks.Substring(0, indeks.IndexOf("</client_id>")).Trim();
				if (IsNumericId(clientId)) {
					SilinecekAlisSatisNolari = SilinecekAlisSatisNolari + clientId + ",";
				}
			}
			SilinecekAlisSatisNolari = SilinecekAlisSatisNolari.TrimEnd(',');

			if (webServiceResult.IndexOf("<transposeds></transposeds>") < 0) {
				MessageBox.Show("Nakit tahsilatlar gönderilemedi! Hatalı faturalar olabilir. Lütfen kontrol ediniz.", "Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
			}

			LogaYaz(System.DateTime.Now.ToString(), "Nakit Tahsilat Aktarımı", "Nakit tahsilatlar aktarıldı.");

			if (SilinecekAlisSatisNolari != "") {
				try {
					// The confirmed ids are nk_no values. The payment and cash-box deletes below
					// match od_satisno and ka_stno against those same nk_no values, as the invoice
					// upload does.
					ExecuteNonQueryCE("DELETE FROM tbnakit2008 WHERE nk_izahat='Nakit Tahsilat'  AND nk_no IN (" + SilinecekAlisSatisNolari + ")");
					// Rows tagged 'Satış Nakit Tahsilat' with a confirmed id are also removed,
					// together with their payment and cash-box rows.
					ExecuteNonQueryCE("DELETE FROM tbnakit2008 WHERE nk_izahat='Satış Nakit Tahsilat' AND nk_no IN (" + SilinecekAlisSatisNolari + ")");
					ExecuteNonQueryCE("DELETE FROM tbodeme2008 WHERE od_izahat='Nakit Tahsilat'  AND od_satisno IN (" + SilinecekAlisSatisNolari + ")");
					ExecuteNonQueryCE("DELETE FROM tbodeme2008 WHERE od_izahat='Satış Nakit Tahsilat' AND od_satisno IN (" + SilinecekAlisSatisNolari + ")");
					ExecuteNonQueryCE("DELETE FROM tbkasa2008  WHERE ka_islemad='Nakit Tahsilat' AND ka_stno IN (" + SilinecekAlisSatisNolari + ")");
					ExecuteNonQueryCE("DELETE FROM tbkasa2008  WHERE ka_islemad='Satış Nakit Tahsilat' AND ka_stno IN (" + SilinecekAlisSatisNolari + ")");
					LogaYaz(DateTime.Now.ToString(), "Nakit Tahsilatların Aktarımı", "Gönderilmiş olan nakit tahsilatlar silindi.");
				} catch (Exception ex) {
					LogaYaz(DateTime.Now.ToString(), "Nakit Tahsilatların Aktarımı", "HATA: Gönderilmiş olan nakit tahsilatlar silinemedi --> " + ex.Message);
					MessageBox.Show("Nakit tahsilatlar gönderildi fakat gönderilmiş olan tahsilatlar el terminalinizden silinirken aşağıdaki hatayla karşılaşıldı.\n\n" + ex.Message, "Hata Kodu: 328");
				}
				LogaYaz(System.DateTime.Now.ToString(), "Nakit Tahsilatların Aktarımı", "Aktarım tamamlandı.");
			}
		}

		/// <summary>
		/// Sends card collections tagged 'Kredi Kartı Tahsilat', joined to tbcari on kk_musno to
		/// add cr_kod.
		/// </summary>
		public static void wsUpKrediKarti() {
			DataRowCollection drc = ExecuteCE(
		"SELECT kk_no, kk_planid, kk_posid, kk_tutar, kk_musno, kk_mussube, kk_belgeno, kk_aciklama, kk_odemetarih, kk_bankano, kk_kartsahibi, cr_kod "
				+ "FROM tbkredikart2008, tbcari "
				+ "WHERE kk_izahat='Kredi Kartı Tahsilat' AND cr_no=kk_musno");

			if (drc.Count == 0) {
				LogaYaz(DateTime.Now.ToString(), "Kredi Kartı Tahsilatları Aktarımı", "Kredi kartı tahsilatı bulunamadı.");
				return;
			}

			if (!wsSendKrediKarti(drc)) {
				MessageBox.Show("Kredi kartı tahsilatları gönderilemedi.\n\n" + webServiceResult, "Hata!", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			string	indeks;
			indeks			= Between(webServiceResult, @"<transferreds>", @"</transferreds>") + Between(webServiceResult, "<duplicates>", "</duplicates>");
			string	SilinecekAlisSatisNolari	= "";

			int x;
			while (true) {
				x = indeks.IndexOf("<client_id>"); // 11
				if (x < 0) {
					break;
				}
				indeks					= indeks.Substring(x + 11);
				string clientId = indeks.Substring(0, indeks.IndexOf("</client_id>")).Trim();
				if (IsNumericId(clientId)) {
					SilinecekAlisSatisNolari = SilinecekAlisSatisNolari + clientId + ",";
				}
			}
			SilinecekAlisSatisNolari = SilinecekAlisSatisNolari.TrimEnd(',');

			if (webServiceResult.IndexOf("<transposeds></transposeds>") < 0) {
				MessageBox.Show("Kredi kartı tahsilatları gönderilemedi! Hatalı faturalar olabilir. Lütfen kontrol ediniz.", "Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
			}

			LogaYaz(System.DateTime.Now.ToString(), "Kredi Kartı Tahsilatlarının Aktarımı", "Kredi kartı tahsilatları aktarıldı.");

			if (SilinecekAlisSatisNolari != "") {
				try {										
					// The confirmed ids are kk_no values. The payment, cash-box and bank movement
					// rows are matched on that same number, and each delete also checks the 'Kredi
					// Kartı Tahsilat' tag so rows of other kinds that share the number are kept.
					ExecuteNonQueryCE("DELETE FROM tbkredikart2008 WHERE kk_izahat='Kredi Kartı Tahsilat' AND kk_no    IN (" + SilinecekAlisSatisNolari + ")");
					ExecuteNonQueryCE("DELETE FROM tbodeme2008     WHERE od_izahat='Kredi Kartı Tahsilat' AND od_satisno IN (" + SilinecekAlisSatisNolari + ")");
					ExecuteNonQueryCE("DELETE FROM tbkasa2008  WHERE ka_islemad='Kredi Kartı Tahsilat' AND ka_stno IN (" + SilinecekAlisSatisNolari + ")");
					ExecuteNonQueryCE("DELETE FROM tbbankahareket2008 WHERE bh_tur='Kredi Kartı Tahsilat' AND bh_no IN (" + SilinecekAlisSatisNolari + ")");

					LogaYaz(DateTime.Now.ToString(), "Kredi Kartı Tahsilatlarının Aktarımı", "Gönderilmiş olan kredi kartlı tahsilatlar silindi.");
				} catch (Exception ex) {
					LogaYaz(DateTime.Now.ToString(), "Kredi Kartı Tahsilatlarının Aktarımı", "HATA: Gönderilmiş olan kredi kartı tahsilatları silinemedi --> " + ex.Message);
					MessageBox.Show("Kredi kartı tahsilatları gönderildi fakat gönderilmiş olan tahsilatlar el terminalinizden silinirken aşağıdaki hatayla karşılaşıldı.\n\n" + ex.Message, "Hata Kodu: 328");
				}
				LogaYaz(System.DateTime.Now.ToString(), "Kredi Kartı Tahsilatlarının Aktarımı", "Aktarım tamamlandı.");
			}
		}

		/// <summary>
		/// The three-table join yields one row per movement in tbsenethareket, so a bond with
		/// several movements is sent as several rows. Only bonds with status 'Senet Tahsilat' are
		/// picked.
		/// </summary>
		public static void wsUpSenet() {
			DataRowCollection drc = ExecuteCE(
				"SELECT sn_no, sn_tutarson, sn_tutarsonbirim, sn_aciklama, sn_snno, sn_vadetarih, sn_sahibi, sn_cirosahibi, sh_islemtarihi, sh_carino, sh_izahat, cr_kod, sh_carisube "
				+ "FROM tbsenet, tbsenethareket, tbcari "
				+ "WHERE sn_no=sh_senetno AND sn_durum='Senet Tahsilat' AND cr_no=sh_carino");

			if (drc.Count == 0) {
				LogaYaz(DateTime.Now.ToString(), "Senet Tahsilatları Aktarımı", "Senet tahsilatı bulunamadı.");
				return;
			}

			if (!wsSendBond(drc)) {
				MessageBox.Show("Senet tahsilatları gönderilemedi.\n\n" + webServiceResult, "Hata!", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			string	indeks;
			indeks			= Between(webServiceResult, @"<transferreds>", @"</transferreds>") + Between(webServiceResult, "<duplicates>", "</duplicates>");
			string	SilinecekAlisSatisNolari	= "";

			int x;
			while (true) {
				x = indeks.IndexOf("<client_id>"); // 11
				if (x < 0) {
					break;
				}
				indeks					= indeks.Substring(x + 11);
				string clientId = indeks.Substring(0, indeks.IndexOf("</client_id>")).Trim();
				if (IsNumericId(clientId)) {
					SilinecekAlisSatisNolari = SilinecekAlisSatisNolari + clientId + ",";
				}
			}
			SilinecekAlisSatisNolari = SilinecekAlisSatisNolari.TrimEnd(',');

			if (webServiceResult.IndexOf("<transposeds></transposeds>") < 0) {
				MessageBox.Show("Senet tahsilatları gönderilemedi! Hatalı senet girişleri olabilir. Lütfen kontrol ediniz.", "Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
			}

			LogaYaz(System.DateTime.Now.ToString(), "Senet Tahsilatlarının Aktarımı", "Senet tahsilatları aktarıldı.");

			if (SilinecekAlisSatisNolari != "") {
				try {										
					// The bond header and its movement rows are linked by sn_no and sh_senetno, so
					// the same id list serves both tables.
					ExecuteNonQueryCE("DELETE FROM tbsenet       WHERE sn_no    IN (" + SilinecekAlisSatisNolari + ")");
					ExecuteNonQueryCE("DELETE FROM tbsenethareket WHERE sh_senetno IN (" + SilinecekAlisSatisNolari + ")");
					LogaYaz(DateTime.Now.ToString(), "Senet Tahsilatların Aktarımı", "Gönderilmiş olan senet tahsilatlar silindi.");
				} catch (Exception ex) {
					LogaYaz(DateTime.Now.ToString(), "Senet Tahsilatlarının Aktarımı", "HATA: Gönderilmiş olan senet tahsilatları silinemedi --> " + ex.Message);
					MessageBox.Show("Senet tahsilatları gönderildi fakat gönderilmiş olan tahsilatlar el terminalinizden silinirken aşağıdaki hatayla karşılaşıldı.\n\n" + ex.Message, "Hata Kodu: 328");
				}
				LogaYaz(System.DateTime.Now.ToString(), "Senet Tahsilatlarının Aktarımı", "Aktarım tamamlandı.");
			}
		}

		/// <summary>
		/// Cheques with status 'Çek Tahsilat' are picked, with one row per movement in
		/// tbcekhareket. The customer comes from ck_carino on the cheque header.
		/// </summary>
		public static void wsUpCek() {
			DataRowCollection drc = ExecuteCE(
		"SELECT ck_no, ck_tutarson, ck_carino, ck_aciklama, ck_cekno, ck_vadetarih, ck_bankaid, ck_bankasube, ck_hesapno, ck_sahibi, ck_cirosahibi, cr_kod, ck_islemtarihi, ch_islemtarihi, ch_carisube "
				+ "FROM tbcek, tbcekhareket, tbcari "
				+ "WHERE ck_durum='Çek Tahsilat' AND cr_no=ck_carino AND ck_no=ch_cekno");

			if (drc.Count == 0) {
				LogaYaz(DateTime.Now.ToString(), "Çek Tahsilatları Aktarımı", "Çek tahsilatı bulunamadı.");
				return;
			}

			if (!wsSendCheque(drc)) {
				MessageBox.Show("Çek tahsilatları gönderilemedi.\n\n" + webServiceResult, "Hata!", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			string	indeks;
			indeks			= Between(webServiceResult, @"<transferreds>", @"</transferreds>") + Between(webServiceResult, "<duplicates>", "</duplicates>");
			string	SilinecekAlisSatisNolari	= "";

			int x;
			while (true) {
				x = indeks.IndexOf("<client_id>"); // 11
				if (x < 0) {
					break;
				}
				indeks					= indeks.Substring(x + 11);
				string clientId = indeks.Substring(0, indeks.IndexOf("</client_id>")).Trim();
				if (IsNumericId(clientId)) {
					SilinecekAlisSatisNolari = SilinecekAlisSatisNolari + clientId + ",";
				}
			}
			SilinecekAlisSatisNolari = SilinecekAlisSatisNolari.TrimEnd(',');

			if (webServiceResult.IndexOf("<transposeds></transposeds>") < 0) {
				MessageBox.Show("Çek tahsilatları gönderilemedi! Hatalı faturalar olabilir. Lütfen kontrol ediniz.", "Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
			}

			LogaYaz(System.DateTime.Now.ToString(), "Çek Tahsilatlarının Aktarımı", "Çek tahsilatları aktarıldı.");

			if (SilinecekAlisSatisNolari != "") {
				try {										
					// The ids are ck_no values. The same list removes movement rows by ch_cekno
					// and the linked payment and cash-box rows by their 'Çek Tahsilat' tag.
					// Cash-box rows are removed only when their ka_izahat is 'Belge'.
					ExecuteNonQueryCE("DELETE FROM tbcek       WHERE ck_no    IN (" + SilinecekAlisSatisNolari + ")");
					ExecuteNonQueryCE("DELETE FROM tbcekhareket WHERE ch_cekno IN (" + SilinecekAlisSatisNolari + ")");
					ExecuteNonQueryCE("DELETE FROM tbodeme2008     WHERE od_izahat='Çek Tahsilat' AND od_satisno IN (" + SilinecekAlisSatisNolari + ")");
					ExecuteNonQueryCE("DELETE FROM tbkasa2008  WHERE ka_islemad='Çek Tahsilat' AND ka_stno IN (" + SilinecekAlisSatisNolari + ") AND ka_islemad='Çek Tahsilat' AND ka_izahat='Belge'");
					LogaYaz(DateTime.Now.ToString(), "Çek Tahsilatların Aktarımı", "Gönderilmiş olan çek tahsilatlar silindi.");
				} catch (Exception ex) {
					LogaYaz(DateTime.Now.ToString(), "Çek Tahsilatlarının Aktarımı", "HATA: Gönderilmiş olan çek tahsilatları silinemedi --> " + ex.Message);
					MessageBox.Show("Çek tahsilatları gönderildi fakat gönderilmiş olan tahsilatlar el terminalinizden silinirken aşağıdaki hatayla karşılaşıldı.\n\n" + ex.Message, "Hata Kodu: 328");
				}
				LogaYaz(System.DateTime.Now.ToString(), "Çek Tahsilatlarının Aktarımı", "Aktarım tamamlandı.");
			}
		}

		/// <summary>
		/// Warehouse movements are read from tbdepohareket with no join or filter, so every local
		/// movement is sent.
		/// </summary>
		public static void wsUpDepoHareketleri() {
			DataRowCollection drc = ExecuteCE(
		"SELECT dh_no, dh_tarih, dh_girisdepo, dh_belgeno, dh_cikisdepo, dh_personel, dh_belgeturu, dh_aciklama, dh_kur, dh_tutar, dh_stokhareket, dh_personelkull, dh_durum, dh_sube "
				+ "FROM tbdepohareket");

			if (drc.Count == 0) {
				LogaYaz(DateTime.Now.ToString(), "Depo Hareketleri Aktarımı", "Depo hareketi bulunamadı.");
				return;
			}

			if (!wsSendStockIO(drc)) {
				MessageBox.Show("Depo hareketleri gönderilemedi.\n\n" + webServiceResult, "Hata!", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			string	indeks;
			indeks			= Between(webServiceResult, @"<transferreds>", @"</transferreds>") + Between(webServiceResult, "<duplicates>", "</duplicates>");
			string	SilinecekAlisSatisNolari	= "";

			int x;
			while (true) {
				x = indeks.IndexOf("<client_id>"); // 11
				if (x < 0) {
					break;
				}
				indeks					= indeks.Substring(x + 11);
				string clientId = indeks.Substring(0, indeks.IndexOf("</client_id>")).Trim();
				if (IsNumericId(clientId)) {
					SilinecekAlisSatisNolari = SilinecekAlisSatisNolari + clientId + ",";
				}
			}
			SilinecekAlisSatisNolari = SilinecekAlisSatisNolari.TrimEnd(',');

			if (webServiceResult.IndexOf("<transposeds></transposeds>") < 0) {
				MessageBox.Show("Depo hareketleri gönderilemedi! Hatalı faturalar olabilir. Lütfen kontrol ediniz.", "Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
			}

			LogaYaz(System.DateTime.Now.ToString(), "Depo Hareketlerinin Aktarımı", "Depo hareketleri aktarıldı.");

			if (SilinecekAlisSatisNolari != "") {
				try {										
					// Only stock ledger rows tagged 'Depo Hareket Fişi' are removed. Invoice stock
					// rows with the same number belong to invoices.
					ExecuteNonQueryCE("DELETE FROM tbstok2008 WHERE so_izahat='Depo Hareket Fişi' AND so_islemno IN (" + SilinecekAlisSatisNolari + ")");
					// The movement header is matched on dh_no and its lines in tbdeposepet on
					// so_hareketno, both against the confirmed ids.
					ExecuteNonQueryCE("DELETE FROM tbdepohareket   WHERE dh_no    IN (" + SilinecekAlisSatisNolari + ")");
					ExecuteNonQueryCE("DELETE FROM tbdeposepet     WHERE so_hareketno IN (" + SilinecekAlisSatisNolari + ")");
					LogaYaz(DateTime.Now.ToString(), "Depo Hareketlerinin Aktarımı", "Gönderilmiş olan depo hareketleri silindi.");
				} catch (Exception ex) {
					LogaYaz(DateTime.Now.ToString(), "Depo Hareketlerinin Aktarımı", "HATA: Gönderilmiş olan depo hareketleri silinemedi --> " + ex.Message);
					MessageBox.Show("Depo hareketleri gönderildi fakat gönderilmiş olan depo hareketleri el terminalinizden silinirken aşağıdaki hatayla karşılaşıldı.\n\n" + ex.Message, "Hata Kodu: 328");
				}
				LogaYaz(System.DateTime.Now.ToString(), "Depo Hareketlerinin Aktarımı", "Aktarım tamamlandı.");
			}
		}

	}
