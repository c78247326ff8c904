/*
 * Keeps process-wide state for a Windows CE handheld sales application and supplies the helpers
 * its forms share. Nested static classes hold the current product, document, staff, customer, GPS
 * and general settings, with one copy for the whole process. Connection() hands out the shared SQL
 * Server CE connection. When opening fails and the company's .sdf file is missing, it asks the
 * user, checks that the server can be reached, builds the whole local schema, and seeds a few
 * tables through the web service. Other helpers build SQL filter fragments from the staff member's
 * branch and check licence flags through the web service. They also read the hardware device ID,
 * open the GPS serial port, switch the soft keyboard, beep, and count the days to a due date.
 * OpsiyonHesapla reads through Connection(), so Diger.Sirket and Cari.GerekliBilgiler must be set
 * before it runs.
 */
using System;
using System.Data;
using System.Text;
using System.Drawing;
using System.Net;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using System.IO.Ports;
using Microsoft.WindowsCE.Forms;
using Microsoft.Win32;
using System.Data.SqlServerCe;

namespace ZaldeVel
{
    /// <summary>
    /// Only static members are declared here, so the class is never instantiated. Every caller
    /// shares the same fields and the same connection object.
    /// </summary>
    class DataAccessLayer
    {
        #region degisken ve sabitler
        /// <summary>
        /// Product values shared between forms. Nothing here is reset automatically, so a value
        /// stays until some code assigns it again.
        /// </summary>
        public static class Urun
        {
            public static string Adi;
            public static string No;

            public static string KullanilanFiyat;
            public static string KullanilanBirim;

            /// <summary>
            /// Always three slots. wsGramajKodlariniAl fills each slot with a settings value, or
            /// with two spaces when there is no usable value.
            /// </summary>
            public static string[] WeightCodes = new string[3];
        }
        /// <summary>
        /// Document state kept for the whole process. Only OdemeKapali and Muhasebelestir have
        /// explicit initialisers; the rest start at their type defaults (0, false, null).
        /// </summary>
        public static class Belge
        {
            public static int OdemeSekli;
            public static int TahsilatTabIndex;
            public static int AnaMenudeSecilmisOlanIslem;
            public static int BelgeTipNo;

            public static bool Guncelle;
            public static bool Goruntule;
            public static bool Yazdir;
            /// <summary>
            /// Set explicitly to false, which is also the default for a static bool, so it reads
            /// false until someone assigns it.
            /// </summary>
            public static bool OdemeKapali = false;
            public static bool Muhasebelestir = false;

            public static string EskiBelgeID;
            public static string BelgeSeriNo;
            public static string BelgeNo;
            public static string FaturaBasimTarihi;
            public static string BelgeTarihi;
            public static string FaturaAciklamasi;
            public static decimal SabitFiyat;
            public static decimal Tutar;
            public static decimal ToplamIskonto;
            public static decimal KDV;
            /// <summary>
            /// Null until assigned, so its length and contents come from whatever code creates the
            /// array.
            /// </summary>
            public static decimal[] Iskonto;
            /// <summary>
            /// Null until some caller assigns a DataTable; any use before that needs a null check.
            /// </summary>
            public static DataTable dtTahsilat;
        }

        /// <summary>
        /// General session settings. Sirket names the local database file and is sent to the
        /// licence service, and SQLCeConnection is the one connection handed out by Connection().
        /// </summary>
        public static class Diger
        {
            public static bool KlavyeOtomatikAcilsin;
            public static bool IsDataSendingCurrently;
            public static bool IsWorkingOnLine;
            public static bool UsingCE;

            /// <summary>
            /// Inserted into the error message that OpsiyonHesapla shows when the calculation mode
            /// is not recognised.
            /// </summary>
            public static string Provider = "BeldeLix";

            /// <summary>
            /// Connection() builds the database file name from it as Sirket + ".sdf". modulYetki
            /// and sirketAktif send it to the licence service with every underscore removed.
            /// </summary>
            public static string Sirket;
            public static string Yetkiler;
            public static string YapilanIslem;

            /// <summary>
            /// The shared connection. Connection() opens it on demand and may replace it with a new
            /// one on a freshly created file. If it is null, the first access throws, and
            /// Connection() handles that on its failure path.
            /// </summary>
            public static SqlCeConnection SQLCeConnection;
        }
        public static class Cari
        {
            /// <summary>
            /// A customer row that OpsiyonHesapla reads through its cr_no column. It must be
            /// assigned before the "c" mode is used, or indexing it throws.
            /// </summary>
            public static DataRow GerekliBilgiler;
        }
        public static class GPS
        {
            public static string Latitude;
            public static string Longitude;
        }
        /// <summary>
        /// Staff session values. Sube feeds the branch filters built by SubeYetkisi and SubeFiyat.
        /// </summary>
        public static class Personel
        {
            public static int No;
            public static int Sube;
            public static int Depo;
            public static int KasaNo;
            public static int FiyatEsnemeOrani;

            public static string Adi;
            public static string Sifre;
            public static string KullaniciAdi;
        }

        /// <summary>
        /// The Windows CE MessageBeep, used by Beep with -1, which asks for the simple default
        /// beep.
        /// </summary>
        [DllImport("CoreDll.dll")]
        public static extern void MessageBeep(int code);



        // For KernelIOControl
        private static int METHOD_BUFFERED = 0;
        /// <summary>
        /// These static fields are read by the initialiser of IOCTL_HAL_GET_DEVICEID below. Static
        /// initialisers run in textual order, so moving that field above these would make it read
        /// zeros.
        /// </summary>
        private static int FILE_ANY_ACCESS = 0;
        /// <summary>
        /// Becomes the device-type bits of IOCTL_HAL_GET_DEVICEID: 0x101 &lt;&lt; 16 = 0x01010000.
        /// The function number gives 21 &lt;&lt; 2 = 0x54, and access and method add 0, so the code
        /// is 0x01010054.
        /// </summary>
        private static int FILE_DEVICE_HAL = 0x00000101;
        /// <summary>
        /// Win32 error codes that GetDeviceID compares against Marshal.GetLastWin32Error(). 50
        /// makes it throw NotSupportedException, and 122 makes it grow the buffer and retry.
        /// </summary>
        private const int ERROR_NOT_SUPPORTED = 50;
        private const int ERROR_INSUFFICIENT_BUFFER = 122;

        // For SIP
        private const int WM_LBUTTONDOWN = 0x0201;
        /// <summary>
        /// Mouse-button messages that the keyboard helpers send to the soft keyboard's child window
        /// as a press followed by a release.
        /// </summary>
        private const int WM_LBUTTONUP = 0x0202;
        /// <summary>
        /// Passed to GetWindow to get the first child of the soft-keyboard window. The keyboard
        /// helpers read and write pixels on that child window.
        /// </summary>
        private const int GW_CHILD = 5;

        // KernelIoControl IO functions
        private static int IOCTL_HAL_GET_DEVICEID = ((FILE_DEVICE_HAL << 16) | (FILE_ANY_ACCESS << 14) | (21 << 2) | METHOD_BUFFERED);

        // KernelIoControl
        [DllImport("coredll.dll", EntryPoint = "KernelIoControl", SetLastError = true)]
        private static extern bool KernelIoControl(int dwIoControlCode, IntPtr lpInBuf,
            int nInBufSize, byte[] lpOutBuf, int nOutBufSize, ref int lpBytesReturned);
        /// <summary>
        /// Native Windows CE imports. SetLastError is set only on KernelIoControl, which is the
        /// only call whose error code GetDeviceID reads back.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "SipShowIM")]
        private static extern bool SipShowIM(int dwFlag);
        [DllImport("coredll.dll", EntryPoint = "FindWindow")]
        private static extern IntPtr FindWindow(string wndClass, string caption);
        [DllImport("coredll.dll", EntryPoint = "GetWindow")]
        private static extern IntPtr GetWindow(IntPtr hWnd, int nType);
        /// <summary>
        /// GetPixel and SetPixel are used as a pair by the keyboard helpers to probe one pixel of
        /// the soft-keyboard window and then restore it.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "GetPixel")]
        private static extern Int32 GetPixel(IntPtr hdc, Int32 nXPos, Int32 nYPos);
        [DllImport("coredll.dll", EntryPoint = "SetPixel")]
        private static extern void SetPixel(IntPtr hdc, Int32 nXPos, Int32 nYPos, Int32 clr);
        /// <summary>
        /// Every device context taken with GetDC in the keyboard helpers is handed back with
        /// ReleaseDC at the end of the same method.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "GetDC")]
        private static extern IntPtr GetDC(IntPtr hWnd);
        [DllImport("coredll.dll", EntryPoint = "ReleaseDC")]
        private static extern void ReleaseDC(IntPtr hWnd, IntPtr hDC);
        [DllImport("coredll.dll", EntryPoint = "SipSetCurrentIM")]
        private static extern bool SipSetCurrentIM(byte[] clsid);
        #endregion

        /// <summary>
        /// Beeps _repeat times and blocks the calling thread for about _repeat × 50 ms. For
        /// example, 3 gives three beeps over roughly 150 ms. Zero or a negative count returns at
        /// once without a sound.
        /// </summary>
        public static void Beep(int _repeat)
        {
            for (int a = 0; a < _repeat; a++)
            {
                MessageBeep(-1);
                // The pause comes after every beep, including the last one, so the separate beeps
                // can be heard.
                System.Threading.Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Loads up to three settings values into Urun.WeightCodes. Returns true when the query and
        /// the assignments finish, and false when any exception is thrown. After an exception the
        /// slots already written keep their new values.
        /// </summary>
        public static bool wsGramajKodlariniAl()
        {
            try
            {
                // Matches every setting whose ay_alan starts with pos_gramaj_ayar_. There is no
                // ORDER BY, so which row lands in which slot depends on the order the rows come
                // back in.
                DataRowCollection _gramajAyarlari = tools.ExecuteCE("SELECT ay_degerint FROM tbayarlar WHERE ay_alan LIKE 'pos_gramaj_ayar_%'");
                // With no rows, the else branch blanks all three slots, so old values from an
                // earlier call never survive.
                if (_gramajAyarlari.Count > 0)
                {
                    // Fills all three slots whenever there is at least one row; a slot with no
                    // row of its own is blanked.
                    for (int a = 0; a < 3; a++)
                    {
                        // A database NULL arrives as DBNull, which is not a C# null. Its
                        // ToString() is "", so the empty-string check is what blanks it. A stored
                        // 0 is treated as unset as well. For example, rows 5 and 0 give slot 0 =
                        // "5", slot 1 = "  " and slot 2 = "  ".
                        if (a < _gramajAyarlari.Count && _gramajAyarlari[a]["ay_degerint"] != null && _gramajAyarlari[a]["ay_degerint"].ToString() != "0" && _gramajAyarlari[a]["ay_degerint"].ToString() != "")
                        {
                            DataAccessLayer.Urun.WeightCodes[a] = _gramajAyarlari[a]["ay_degerint"].ToString();
                        }
                        else
                        {
                            // Two spaces, not an empty string, mark a slot that has no code.
                            DataAccessLayer.Urun.WeightCodes[a] = "  ";
                        }
                    }
                }
                else
                {
                    DataAccessLayer.Urun.WeightCodes[0] = "  ";
                    DataAccessLayer.Urun.WeightCodes[1] = "  ";
                    DataAccessLayer.Urun.WeightCodes[2] = "  ";
                }

                // The result only reports whether an exception happened. Blanked slots still count
                // as success.
                return true;
            }
            catch
            {

                return false;
            }
        }

        #region connection
        /// <summary>
        /// Returns the shared connection and opens it first if it is not open. Any exception from
        /// the open (or a null connection) leads to the catch block. That block may create the
        /// database and return the new connection, return the same connection without opening it,
        /// or return null. Callers such as OpsiyonHesapla pass the result straight to a data
        /// adapter.
        /// </summary>
        public static SqlCeConnection Connection()
        {
            try
            {
                // Checks State, so a connection that is already open is reused rather than opened
                // again.
                if (DataAccessLayer.Diger.SQLCeConnection.State != ConnectionState.Open)
                {
                    DataAccessLayer.Diger.SQLCeConnection.Open();
                }

                return DataAccessLayer.Diger.SQLCeConnection;
            }
            catch
            {
                // The file check uses a name without a directory, so the lookup depends on how the
                // platform resolves relative paths. If the file exists, the catch falls through to
                // the final return, which gives back the connection that failed to open.
                if (!File.Exists(Diger.Sirket + ".sdf"))
                {
                    // The message (in Turkish) says the database was not found, asks the user to
                    // check the company code, and offers to create it with Yes. Button1 (Yes) is
                    // the default.
                    DialogResult _answer = MessageBox.Show(DataAccessLayer.Diger.Sirket + ".sdf veritabanı bulunamadı. Şirket kodunu kontrol edin. Eğer programı ilk defa çalıştırıyorsanız gerekli veritabanını oluşturmak için EVET'i tıklatın.", "Dikkat!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    // && short-circuits, so the server is only probed after Yes. Answering No also
                    // lands in the else branch, which shows the no-internet message and returns
                    // null.
                    if (_answer == DialogResult.Yes && SunucuBaglantisiVarMi())
                    {
                        // Lets the UI handle queued messages after the dialog closes, before the
                        // long run of schema statements blocks the thread.
                        Application.DoEvents();

                        // In SQL Server CE the Max Buffer Size is in KB and the Max Database Size
                        // is in MB, so the file is created with a 1024 KB buffer and a 256 MB cap.
                        SqlCeEngine engine = new SqlCeEngine("Data Source=" + Diger.Sirket + ".sdf; Max Buffer Size=1024;Max Database Size=256;Persist Security Info=False");
                        engine.CreateDatabase();

                        // Replaces the shared connection with one bound to the new file. Every
                        // later statement and every later caller of Connection() uses this object.
                        DataAccessLayer.Diger.SQLCeConnection = new SqlCeConnection("Data Source=" + Diger.Sirket + ".sdf");
                        DataAccessLayer.Diger.SQLCeConnection.Open();

                        // One SqlCeCommand runs every schema statement in turn; only CommandText
                        // changes. Statements run in order with no transaction. An exception from
                        // any of them propagates out of this catch block to the caller, and the
                        // tables created so far stay in the file.
                        SqlCeCommand _ortakTablolarKomutu = new SqlCeCommand("CREATE TABLE tbalis2008 (st_id int NOT NULL IDENTITY (1, 1) CONSTRAINT PK_tbsatis PRIMARY KEY, st_seribelgeno NVARCHAR(4), st_belgeno NVARCHAR(15) DEFAULT (NULL), st_tarih datetime NOT NULL DEFAULT ('01.01.1900 00:00:00'), st_carino int NOT NULL DEFAULT ('0'), st_carisube int NOT NULL DEFAULT ('0'), st_tutar numeric (13, 4) NOT NULL DEFAULT ('0.0000'), st_kur numeric (13, 4) DEFAULT ('0.0000'), st_doviz NVARCHAR(5) NOT NULL DEFAULT (''), st_caritutar numeric (13, 4) NOT NULL DEFAULT ('0.0000'), st_carikur numeric (13, 4) NOT NULL DEFAULT ('0.0000'), st_caridoviz NVARCHAR(5) NOT NULL DEFAULT (''), st_ozelkod NVARCHAR(50) NOT NULL DEFAULT (''), st_ozelkod2 NVARCHAR(50) NOT NULL DEFAULT (''), st_ozelkod3 NVARCHAR(50) NOT NULL DEFAULT (''), st_altiskonto numeric (13, 4) NOT NULL DEFAULT ('0.0000'), st_opsiyon SMALLINT DEFAULT ('0'), st_personelkull SMALLINT DEFAULT ('0'), st_acikhesap TINYINT DEFAULT ('0'), st_personel SMALLINT NOT NULL DEFAULT ('0'), st_belgeturu NVARCHAR(20) DEFAULT (NULL), st_aciklama NVARCHAR(250) DEFAULT (NULL), st_gecis NVARCHAR(5) NOT NULL DEFAULT ('4'), st_gecisid NVARCHAR(5) DEFAULT (NULL), st_muhkod NVARCHAR(30) DEFAULT (NULL), st_odeme SMALLINT DEFAULT (NULL), st_muhonay NVARCHAR(1) NOT NULL DEFAULT ('E'), st_durum NVARCHAR(1) NOT NULL DEFAULT ('A'), st_sevkiyat datetime NOT NULL DEFAULT ('01.01.1900 00:00:00'), st_gonderim nchar(1), st_sube SMALLINT, st_var NVARCHAR(50), st_var1 NVARCHAR(50), st_var2 NVARCHAR(50))", DataAccessLayer.Diger.SQLCeConnection);
                        _ortakTablolarKomutu.ExecuteNonQuery();

                        // Has the same column layout as tbsepet2008, except that sp_alisno
                        // replaces sp_satisno. It pairs with tbalis2008 in the same way
                        // tbsepet2008 pairs with tbsatis2008.
                        _ortakTablolarKomutu.CommandText = "CREATE TABLE tbasepet2008 (sp_no int NOT NULL IDENTITY (1, 1) CONSTRAINT PK_tbasepet2008 PRIMARY KEY, sp_alisno int NOT NULL DEFAULT ('0'), sp_urunno int NOT NULL DEFAULT ('0'), sp_urunkod NVARCHAR(50) NOT NULL DEFAULT (''), sp_urunadi NVARCHAR(75) NOT NULL DEFAULT (''), sp_maliyet numeric (13, 4) NOT NULL DEFAULT ('0.0000'), sp_fiyat numeric (13, 4) DEFAULT ('0.0000'), sp_kdv TINYINT DEFAULT ('0'), sp_adet numeric (13, 4) NOT NULL DEFAULT ('0.0000'), sp_birim NVARCHAR(15) NOT NULL DEFAULT (''), sp_tutar numeric (13, 4) DEFAULT ('0.0000'), sp_urunparabirimi NVARCHAR(10) NOT NULL DEFAULT (''), sp_urunfiyat numeric (13, 4) NOT NULL DEFAULT ('0.0000'), sp_urunkur numeric (13, 4) NOT NULL DEFAULT ('0.0000'), sp_iskonto numeric (5, 2) DEFAULT ('0.00'), sp_iskonto2 numeric (5, 2) DEFAULT ('0.00'), sp_iskonto3 numeric (5, 2) DEFAULT ('0.00'), sp_iskonto4 numeric (5, 2) DEFAULT ('0.00'), sp_parabirimi NVARCHAR(8) DEFAULT (NULL), sp_depo TINYINT DEFAULT ('0'), sp_urunsira int NOT NULL DEFAULT ('1'))";
                        _ortakTablolarKomutu.ExecuteNonQuery();

                        // The settings table that wsGramajKodlariniAl queries by ay_alan and reads
                        // ay_degerint from. Its identity starts at 2, and IX_tbayarlar below
                        // indexes ay_alan for those name lookups.
                        _ortakTablolarKomutu.CommandText = "CREATE TABLE tbayarlar (ay_no int NOT NULL IDENTITY (2, 1) CONSTRAINT PK_tbayarlar PRIMARY KEY, ay_alan NVARCHAR(50) NOT NULL, ay_degerstr NVARCHAR(50) DEFAULT NULL, ay_degerint int DEFAULT NULL, ay_degerflo numeric (13, 4) DEFAULT NULL)";
                        _ortakTablolarKomutu.ExecuteNonQuery();

                        _ortakTablolarKomutu.CommandText = "CREATE TABLE tbbakiye (bk_no int NOT NULL IDENTITY (1, 1) CONSTRAINT PK_tbbakiye PRIMARY KEY, bk_carino int NOT NULL DEFAULT ((0)), bk_tarih datetime NOT NULL DEFAULT ('01.01.1900 00:00:00'), bk_bakiye numeric (13, 4))";
                        _ortakTablolarKomutu.ExecuteNonQuery();

                        _ortakTablolarKomutu.CommandText = "CREATE TABLE tbbanka (bn_id int NOT NULL CONSTRAINT PK_tbbanka PRIMARY KEY, bn_bankano SMALLINT NOT NULL DEFAULT ('0'), bn_adres NVARCHAR(50) NOT NULL DEFAULT (''), bn_il NVARCHAR(20) NOT NULL DEFAULT (''), bn_ilce NVARCHAR(20) NOT NULL DEFAULT (''), bn_subeadi NVARCHAR(20) NOT NULL DEFAULT (''), bn_subeno NVARCHAR(20) NOT NULL DEFAULT (''), bn_hesapno NVARCHAR(20) NOT NULL DEFAULT (''), bn_hesapturu NVARCHAR(15) NOT NULL DEFAULT (''), bn_yetkili NVARCHAR(30) DEFAULT (NULL), bn_pos nchar(10) NOT NULL DEFAULT ('POS_YOK'), bn_kredikartino SMALLINT DEFAULT (NULL), bn_hesapadi NVARCHAR(50) NOT NULL DEFAULT (''), bn_durum nchar(1) NOT NULL DEFAULT ('A'), bn_tel NVARCHAR(11) DEFAULT (NULL), bn_tel2 NVARCHAR(11) DEFAULT (NULL), bn_fax NVARCHAR(11) DEFAULT (NULL), bn_mail NVARCHAR(30) DEFAULT (NULL), bn_web NVARCHAR(50) DEFAULT (NULL), bn_aciklama NVARCHAR(250) DEFAULT (NULL), bn_cekhesap nchar(1) NOT NULL DEFAULT ('H'), bn_kkartihesap nchar(1) NOT NULL DEFAULT ('H'), bn_kkartihesapno SMALLINT NOT NULL DEFAULT ('0'), bn_sube TINYINT)";
                        _ortakTablolarKomutu.ExecuteNonQuery();

                        _ortakTablolarKomutu.CommandText = "CREATE TABLE tbbankahareket2008 (bh_no int NOT NULL CONSTRAINT PK_tbbankahareket PRIMARY KEY, bh_carino int NOT NULL DEFAULT ('0'), bh_carisube int NOT NULL DEFAULT ('0'), bh_bnid SMALLINT NOT NULL DEFAULT ('0'), bh_islem nchar(1) NOT NULL DEFAULT ('G'), bh_tur NVARCHAR(50) NOT NULL DEFAULT (''), bh_aciklama NVARCHAR(250) DEFAULT (NULL), bh_miktar numeric (13, 4) NOT NULL DEFAULT ('0.0000'), bh_evrakno NVARCHAR(15) DEFAULT (NULL), bh_tarih datetime DEFAULT (NULL), bh_onaykodu NVARCHAR(20) DEFAULT (NULL), bh_slipdetay NVARCHAR(15) DEFAULT (NULL), bh_kksahibi NVARCHAR(30) DEFAULT (NULL), bh_islemno int NOT NULL DEFAULT ('0'))";
                        _ortakTablolarKomutu.ExecuteNonQuery();

                        _ortakTablolarKomutu.CommandText = "CREATE TABLE tbbankaisim (bnisim_id int NOT NULL CONSTRAINT PK_tbbankaisim PRIMARY KEY, bnisim_ad NVARCHAR(50) NOT NULL DEFAULT (''), bnisim_sube TINYINT)";
                        _ortakTablolarKomutu.ExecuteNonQuery();

                        _ortakTablolarKomutu.CommandText = "CREATE TABLE tbgps (gps_id int NOT NULL IDENTITY (2, 1) CONSTRAINT PK_tbgps PRIMARY KEY, gps_tarih datetime NOT NULL, gps_enlem NVARCHAR(50) NOT NULL DEFAULT (''), gps_boylam NVARCHAR(50) NOT NULL DEFAULT (''), gps_personelid int NOT NULL, gps_sube int NOT NULL)";
                        _ortakTablolarKomutu.ExecuteNonQuery();

                        _ortakTablolarKomutu.CommandText = "CREATE TABLE tbbankakredikarti (kk_no SMALLINT NOT NULL, kk_bankaid SMALLINT NOT NULL, kk_adi NVARCHAR(25) NOT NULL DEFAULT (''), kk_tur NVARCHAR(10) NOT NULL DEFAULT (''))";
                        _ortakTablolarKomutu.ExecuteNonQuery();

                        _ortakTablolarKomutu.CommandText = "CREATE TABLE tbbankakredikartiplan (bkp_id SMALLINT NOT NULL, bkp_kartid SMALLINT NOT NULL, bkp_adi NVARCHAR(50) NOT NULL DEFAULT (''), bkp_bastarih datetime NOT NULL DEFAULT ('01.01.1900 00:00:00'), bkp_bittarih datetime NOT NULL DEFAULT ('01.01.1900 00:00:00'), bkp_sube SMALLINT NOT NULL)";
                        _ortakTablolarKomutu.ExecuteNonQuery();

                        _ortakTablolarKomutu.CommandText = "CREATE TABLE tbborc2008 (bc_no int NOT NULL CONSTRAINT PK_tbborc PRIMARY KEY, bc_carino int NOT NULL DEFAULT ('0'), bc_carisube int NOT NULL DEFAULT ('0'), bc_satisno int DEFAULT ('0'), bc_tutarcari numeric (13, 4) DEFAULT ('0.0000'), bc_tutarcaribirim NVARCHAR(10) NOT NULL DEFAULT (''), bc_tutarcarikur numeric (13, 4) NOT NULL DEFAULT ('0.0000'), bc_tutarodeme numeric (13, 4) NOT NULL DEFAULT ('0.0000'), bc_tutarodemebirim NVARCHAR(10) NOT NULL DEFAULT (''), bc_tutarodemekur numeric (13, 4) NOT NULL DEFAULT ('0.0000'), bc_istarih datetime NOT NULL DEFAULT ('01.01.1900 00:00:00'), bc_vadetarih datetime NOT NULL DEFAULT ('01.01.1900 00:00:00'), bc_islem nchar(1) NOT NULL DEFAULT ('C'), bc_izahat NVARCHAR(50) DEFAULT (NULL), bc_aciklama NVARCHAR(250) DEFAULT (NULL), bc_personel SMALLINT NOT NULL DEFAULT ('0'), bc_belgeno NVARCHAR(10) NOT NULL DEFAULT (''), bc_gonderim nchar(1))";
                        _ortakTablolarKomutu.ExecuteNonQuery();

                        // OpsiyonHesapla reads cr_opsiyon (default 30) and cr_opsiyonaysonu
                        // (default 'H') from this table. Only the value 'e', in either case,
                        // switches the count to start from the end of the month.
                        _ortakTablolarKomutu.CommandText = "CREATE TABLE tbcari (cr_no int NOT NULL CONSTRAINT PK_tbcari PRIMARY KEY, cr_noweb int, cr_kod NVARCHAR(30), cr_ozelkod NVARCHAR(100), cr_ozelkod2 NVARCHAR(100), cr_ozelkod3 NVARCHAR(100),cr_ozelkod4 NVARCHAR(100),cr_ozelkod5 NVARCHAR(100),cr_ozelkod6 NVARCHAR(100), cr_adi NVARCHAR(80), cr_adres NVARCHAR(255), cr_il NVARCHAR(30), cr_ilce NVARCHAR(30), cr_semt NVARCHAR(30), cr_adres2 NVARCHAR(255), cr_il2 NVARCHAR(30), cr_ilce2 NVARCHAR(30), cr_tel NVARCHAR(30), cr_fax NVARCHAR(30), cr_tel2 NVARCHAR(30), cr_evtel NVARCHAR(30), cr_cep NVARCHAR(30), cr_cep2 NVARCHAR(30), cr_mail NVARCHAR(40), cr_web NVARCHAR(30), cr_tckimlik NVARCHAR(11), cr_ulke NVARCHAR(30), cr_vergidairesi NVARCHAR(30), cr_vergino NVARCHAR(30), cr_doviz NVARCHAR(8) DEFAULT ('TL'), cr_iskonto numeric (5, 2) DEFAULT ('0.00'), cr_turu nchar(2) DEFAULT ('A'), cr_unvan NVARCHAR(80), cr_grup NVARCHAR(15), cr_altgrup NVARCHAR(15), cr_not ntext, cr_kayittar datetime, cr_opsiyon SMALLINT DEFAULT ('30'), cr_durum nchar(1) DEFAULT ('A'), cr_risklimiti numeric (13, 2) DEFAULT ('0.00'), cr_resim NVARCHAR(255), cr_websifre NVARCHAR(32), cr_webkuladi NVARCHAR(30), cr_istihbarat NVARCHAR(255), cr_gonderim nchar(1), cr_sube TINYINT, cr_rutgunu NVARCHAR(15), cr_opsiyonaysonu nchar(1) DEFAULT('H'), cr_koordinatenlem NVARCHAR(10), cr_koordinatboylam NVARCHAR(10))";
                        _ortakTablolarKomutu.ExecuteNonQuery();

                        _ortakTablolarKomutu.CommandText = "CREATE TABLE tbcariaciklama (ca_id int NOT NULL IDENTITY (1, 1) CONSTRAINT PK_tbcariaciklama PRIMARY KEY, ca_crno int NOT NULL, ca_islemtarihi datetime NOT NULL, ca_durum NVARCHAR(25) DEFAULT (' ')NOT NULL, ca_aciklama NVARCHAR(255) NOT NULL)";
                        _ortakTablolarKomutu.ExecuteNonQuery();

                        _ortakTablolarKomutu.CommandText = "CREATE TABLE tbkilometre (km_id int NOT NULL IDENTITY (1, 1) CONSTRAINT PK_tbkilometre PRIMARY KEY, km_perno int NOT NULL, km_deger NVARCHAR(25) DEFAULT (' ')NOT NULL, km_islemtarihi datetime NOT NULL, km_durum NVARCHAR(25) DEFAULT (' ')NOT NULL, km_aciklama NVARCHAR(255) NOT NULL)";
                        _ortakTablolarKomutu.ExecuteNonQuery();

                        _ortakTablolarKomutu.CommandText = "CREATE TABLE tbcariislem (ci_id int NOT NULL IDENTITY (1, 1) CONSTRAINT PK_tbcariislem PRIMARY KEY, ci_crno int NOT NULL, ci_islemtarihi datetime NOT NULL, ci_islem NVARCHAR(25) DEFAULT (' ')NOT NULL)";
                        _ortakTablolarKomutu.ExecuteNonQuery();

                        _ortakTablolarKomutu.CommandText = "CREATE TABLE tbcarisube (cs_id int NOT NULL CONSTRAINT PK_tbcarisube PRIMARY KEY, cs_crno bigint, cs_sube NVARCHAR(50), cs_kod NVARCHAR(50),cs_adres NVARCHAR(150))";
                        _ortakTablolarKomutu.ExecuteNonQuery();

                        _ortakTablolarKomutu.CommandText = "CREATE TABLE tbdepo (dp_no int NOT NULL CONSTRAINT PK_tbdepo PRIMARY KEY, dp_adi NVARCHAR(35) NOT NULL DEFAULT (''), dp_il NVARCHAR(20) DEFAULT (NULL), dp_ilce NVARCHAR(20) DEFAULT (NULL), dp_adres NVARCHAR(250) DEFAULT (NULL), dp_tel NVARCHAR(15) DEFAULT (NULL), dp_fax NVARCHAR(15) DEFAULT (NULL), dp_gorevli NVARCHAR(40) DEFAULT (NULL), dp_aciklama NVARCHAR(250) DEFAULT (NULL), dp_durum TINYINT DEFAULT ('0'), dp_sube TINYINT)";
                        _ortakTablolarKomutu.ExecuteNonQuery();

                        _ortakTablolarKomutu.CommandText = "CREATE TABLE tbdoviz2008 (dv_no int NOT NULL IDENTITY (1, 1) CONSTRAINT PK_tbdoviz PRIMARY KEY, dv_kurno TINYINT DEFAULT ('0'), dv_satis numeric (13, 4) DEFAULT ('0.0000'), dv_alis numeric (13, 4) DEFAULT ('0.0000'), dv_tarih datetime NOT NULL DEFAULT ('01.01.1900 00:00:00'))";
                        _ortakTablolarKomutu.ExecuteNonQuery();

                        _ortakTablolarKomutu.CommandText = "CREATE TABLE tbgrup (gr_id int NOT NULL CONSTRAINT PK_tbgrup PRIMARY KEY, gr_adi NVARCHAR(50))";
                        _ortakTablolarKomutu.ExecuteNonQuery();

                        _ortakTablolarKomutu.CommandText = "CREATE TABLE tbkasa2008 (ka_no int NOT NULL CONSTRAINT PK_tbkasa PRIMARY KEY, ka_id SMALLINT DEFAULT NULL, ka_stno int DEFAULT '0', ka_islemad NVARCHAR(50) DEFAULT NULL, ka_tarih datetime NOT NULL DEFAULT '1900-01-01 00:00:00', ka_miktar numeric (13, 4) NOT NULL DEFAULT '0.0000', ka_durum nchar(2) NOT NULL DEFAULT 'G', ka_yetkili SMALLINT DEFAULT NULL, ka_aciklama NVARCHAR(250) DEFAULT NULL, ka_parabirim NVARCHAR(10) NOT NULL DEFAULT 'TL', ka_kur numeric (13, 4) NOT NULL DEFAULT '0.0000', ka_izahat NVARCHAR(50) DEFAULT NULL, ka_carino bigint DEFAULT '0', ka_carisube bigint DEFAULT '0', ka_bankaid SMALLINT DEFAULT '0', ka_sube TINYINT DEFAULT '0')";
                        _ortakTablolarKomutu.ExecuteNonQuery();

                        _ortakTablolarKomutu.CommandText = "CREATE TABLE tbkdv (kd_no int NOT NULL CONSTRAINT PK_tbkdv PRIMARY KEY, kd_oran TINYINT NOT NULL DEFAULT ('0'))";
                        _ortakTablolarKomutu.ExecuteNonQuery();

                        _ortakTablolarKomutu.CommandText = "CREATE TABLE tbkosul (sk_no int NOT NULL CONSTRAINT PK_tbkosul PRIMARY KEY, sk_adi NVARCHAR(30) NOT NULL, sk_carino bigint NOT NULL, sk_cari NVARCHAR(50) DEFAULT NULL, sk_cari2 NVARCHAR(50) NOT NULL, sk_cari3 NVARCHAR(50) NOT NULL,sk_cari4 NVARCHAR(50) NOT NULL,sk_cari5 NVARCHAR(50) NOT NULL,sk_cari6 NVARCHAR(50) NOT NULL, sk_cariharic NVARCHAR(50) NOT NULL, sk_cariharic2 NVARCHAR(50) NOT NULL, sk_cariharic3 NVARCHAR(50) NOT NULL,sk_cariharic4 NVARCHAR(50) NOT NULL,sk_cariharic5 NVARCHAR(50) NOT NULL,sk_cariharic6 NVARCHAR(50) NOT NULL, sk_stokno bigint DEFAULT NULL, sk_stok NVARCHAR(50) DEFAULT NULL, sk_stok2 NVARCHAR(50) NOT NULL, sk_stok3 NVARCHAR(50) NOT NULL, sk_stokharic NVARCHAR(50) NOT NULL, sk_stokharic2 NVARCHAR(50) NOT NULL, sk_stokharic3 NVARCHAR(50) NOT NULL, sk_miktar numeric (13, 4) DEFAULT NULL, sk_odeme NVARCHAR(20) DEFAULT NULL, sk_iskonto decimal(5, 2) DEFAULT '0.00', sk_iskonto2 decimal(5, 2) DEFAULT '0.00', sk_iskonto3 decimal(5, 2) DEFAULT '0.00', sk_iskonto4 decimal(5, 2) DEFAULT '0.00', sk_altiskonto decimal(5, 2) DEFAULT '0.00', sk_promosyon bigint DEFAULT NULL, sk_promosyon2 bigint DEFAULT NULL, sk_promosyon3 bigint DEFAULT NULL, sk_promosyon4 bigint DEFAULT NULL, sk_promosyon5 bigint DEFAULT NULL, sk_promiktar SMALLINT NOT NULL DEFAULT '0', sk_miktarkatla NVARCHAR(2) NOT NULL, sk_proadet SMALLINT NOT NULL, sk_kullfiyat NVARCHAR(20) DEFAULT NULL, sk_sabitfiyat numeric (13, 4) NOT NULL, sk_bastarih datetime NOT NULL DEFAULT '0000-00-00 00:00:00', sk_sontarih datetime NOT NULL DEFAULT '0000-00-00 00:00:00', sk_durum NVARCHAR(2) NOT NULL DEFAULT 'A', sk_yer NVARCHAR(20) NOT NULL DEFAULT '')";
                        _ortakTablolarKomutu.ExecuteNonQuery();

                        _ortakTablolarKomutu.CommandText = "CREATE TABLE tbkredikart2008 (kk_no int NOT NULL CONSTRAINT PK_tbkredikarti PRIMARY KEY, kk_satisno int NOT NULL DEFAULT '0', kk_posid int NOT NULL DEFAULT '0', kk_planid SMALLINT NOT NULL DEFAULT '', kk_bankano SMALLINT NOT NULL DEFAULT '0', kk_belgeno NVARCHAR(10) NOT NULL DEFAULT '', kk_musno bigint NOT NULL DEFAULT '0', kk_mussube int NOT NULL DEFAULT '0', kk_kartsahibi NVARCHAR(30) DEFAULT '0', kk_taksitsay TINYINT DEFAULT '0', kk_tutar numeric (13, 4) NOT NULL DEFAULT '0.0000', kk_odemetarih datetime NOT NULL DEFAULT '0000-00-00 00:00:00', kk_islem nchar(1) NOT NULL DEFAULT 'G', kk_izahat NVARCHAR(50) DEFAULT NULL, kk_aciklama NVARCHAR(250) DEFAULT NULL, kk_personel SMALLINT NOT NULL DEFAULT '0')";
                        _ortakTablolarKomutu.ExecuteNonQuery();

                        _ortakTablolarKomutu.CommandText = "CREATE TABLE tbkurlar (kr_no int NOT NULL CONSTRAINT PK_tbkurlar PRIMARY KEY, kr_adi NVARCHAR(5) NOT NULL DEFAULT (''), kr_tamadi NVARCHAR(40) NOT NULL DEFAULT (''), kr_simge NVARCHAR(4) NOT NULL DEFAULT (''), kr_birim SMALLINT NOT NULL DEFAULT ('1'), kr_kaydet nchar(1) NOT NULL DEFAULT ('N'), kr_arttirmayuzdesi TINYINT DEFAULT ('0'))";
                        _ortakTablolarKomutu.ExecuteNonQuery();

                        _ortakTablolarKomutu.CommandText = "CREATE TABLE tbodeme2008 (od_no int NOT NULL CONSTRAINT PK_tbodeme PRIMARY KEY, od_carino int NOT NULL DEFAULT ('0'), od_carisube int NOT NULL DEFAULT ('0'), od_satisno int DEFAULT (NULL), od_istarih datetime NOT NULL DEFAULT ('01.01.1900 00:00:00'), od_vadetarih datetime NOT NULL DEFAULT ('01.01.1900 00:00:00'), od_tutarcari numeric (13, 4) NOT NULL DEFAULT ('0.0000'), od_tutarcaribirim NVARCHAR(10) NOT NULL DEFAULT (''), od_tutarcarikur numeric (13, 4) NOT NULL DEFAULT ('0.0000'), od_tutarodeme numeric (13, 4) NOT NULL DEFAULT ('0.0000'), od_tutarodemebirim NVARCHAR(10) NOT NULL DEFAULT (''), od_tutarodemekur numeric (13, 4) NOT NULL DEFAULT ('0.0000'), od_islem nchar(1) NOT NULL DEFAULT ('G'), od_izahat NVARCHAR(50) DEFAULT (NULL), od_aciklama NVARCHAR(250) DEFAULT (NULL), od_personel SMALLINT NOT NULL DEFAULT ('0'), od_belgeno NVARCHAR(10) NOT NULL DEFAULT (''), od_gonderim nchar(1), od_sube int NOT NULL)";
                        _ortakTablolarKomutu.ExecuteNonQuery();

                        // os_gun is stored as NVARCHAR(5). OpsiyonHesapla converts it with
                        // Convert.ToInt16, so it must hold a whole number or be empty.
                        _ortakTablolarKomutu.CommandText = "CREATE TABLE tbodemesekli (os_id int NOT NULL CONSTRAINT PK_tbodemesekli PRIMARY KEY, os_kodu NVARCHAR(10) DEFAULT NULL, os_adi NVARCHAR(25) DEFAULT NULL, os_odemesekli NVARCHAR(20) DEFAULT NULL, os_gun NVARCHAR(5) DEFAULT NULL, os_ay NVARCHAR(5) DEFAULT NULL, os_yil NVARCHAR(5) DEFAULT NULL, os_erkenodemefaiz numeric (5, 2) DEFAULT '0.00', os_gecikmefaiz numeric (5, 2) DEFAULT '0.00', os_banka NVARCHAR(20) DEFAULT NULL, os_parabirim NVARCHAR(5) DEFAULT NULL, os_durum nchar(2) DEFAULT NULL, os_taksitsayisi TINYINT DEFAULT '0', os_kartkomisyon SMALLINT DEFAULT '0', os_kredikarti NVARCHAR(20) DEFAULT NULL, os_musyanarttirma numeric (5, 2) NOT NULL DEFAULT '0.00', os_musyaneksiltme numeric (5, 2) NOT NULL DEFAULT '0.00', os_listedurum nchar(2) NOT NULL DEFAULT 'Y', os_dizayndurum nchar(2) NOT NULL DEFAULT 'Y')";
                        _ortakTablolarKomutu.ExecuteNonQuery();

                        _ortakTablolarKomutu.CommandText = "CREATE TABLE tbozelkod (ok_no int NOT NULL CONSTRAINT PK_tbozelkod PRIMARY KEY, ok_adi NVARCHAR(50) NOT NULL, ok_kodno TINYINT NOT NULL DEFAULT ('0'), ok_izahat NVARCHAR(20) NOT NULL DEFAULT (''), ok_sube TINYINT)";
                        _ortakTablolarKomutu.ExecuteNonQuery();

                        _ortakTablolarKomutu.CommandText = "CREATE TABLE tbozelkodcari (ok_no int NOT NULL CONSTRAINT PK_tbozelkod PRIMARY KEY, ok_ozelkod NVARCHAR(50) NOT NULL, ok_kodno TINYINT NOT NULL DEFAULT ('0'), ok_sube TINYINT)";
                        _ortakTablolarKomutu.ExecuteNonQuery();

                        _ortakTablolarKomutu.CommandText = "CREATE TABLE tbcaridetay (crdetay_id int NOT NULL DEFAULT ('0'), crdetay_cr_no int NOT NULL DEFAULT ('0'), crdetay_izahat NVARCHAR(50) NOT NULL DEFAULT('0'), crdetay_deger NVARCHAR(100) NOT NULL DEFAULT('0'))";
                        _ortakTablolarKomutu.ExecuteNonQuery();

                        // Filled right after creation by the first tools.wsDownData call below.
                        // That call asks only for the columns it lists, so the other columns get
                        // their defaults.
                        _ortakTablolarKomutu.CommandText = "CREATE TABLE tbpersonel (ps_no int NOT NULL CONSTRAINT PK_tbpersonel PRIMARY KEY, ps_adi NVARCHAR(40) NOT NULL DEFAULT ('0'), ps_gorevi NVARCHAR(25) DEFAULT ('0'), ps_kulladi NVARCHAR(20) DEFAULT ('0'), ps_sifre NVARCHAR(32) DEFAULT ('0'), ps_salt NVARCHAR(32) DEFAULT ('0'), ps_adres NVARCHAR(255) DEFAULT ('0'), ps_il NVARCHAR(15) DEFAULT ('0'), ps_ilce NVARCHAR(15) DEFAULT ('0'), ps_tel NVARCHAR(15) DEFAULT (NULL), ps_ceptel NVARCHAR(15) DEFAULT (NULL), ps_mail NVARCHAR(50) DEFAULT (NULL), ps_dogumtarihi datetime DEFAULT ('01.01.1900 00:00:00'), ps_depo SMALLINT DEFAULT (NULL), ps_not NVARCHAR(255) DEFAULT (NULL), ps_online nchar(1) NOT NULL DEFAULT ('P'), ps_grup SMALLINT NOT NULL DEFAULT ('0'), ps_primoran numeric (5, 2) DEFAULT ('0.00'), ps_giriszaman datetime NOT NULL DEFAULT ('01.01.1900 00:00:00'), ps_durum nchar(1) NOT NULL, ps_sifredegistarih datetime NOT NULL DEFAULT ('01.01.1900 00:00:00'), ps_rut SMALLINT NOT NULL DEFAULT ('0'), ps_sube TINYINT NOT NULL DEFAULT 0, ps_iskontolimiti SMALLINT NOT NULL DEFAULT ('0'))";
                        _ortakTablolarKomutu.ExecuteNonQuery();

                        // Document header table whose st_id identity starts at 1. The line table
                        // tbsepet2008 refers to it through sp_satisno.
                        _ortakTablolarKomutu.CommandText = "CREATE TABLE tbsatis2008 (st_id int NOT NULL IDENTITY (1, 1) CONSTRAINT PK_tbsatis PRIMARY KEY, st_seribelgeno NVARCHAR(4), st_belgeno NVARCHAR(15) DEFAULT (NULL), st_tarih datetime NOT NULL DEFAULT ('01.01.1900 00:00:00'), st_carino int NOT NULL DEFAULT ('0'), st_carisube int NOT NULL DEFAULT ('0'), st_tutar numeric (13, 4) NOT NULL DEFAULT ('0.0000'), st_kur numeric (13, 4) DEFAULT (NULL), st_doviz NVARCHAR(5) NOT NULL DEFAULT (''), st_caritutar numeric (13, 4) NOT NULL DEFAULT ('0.0000'), st_carikur numeric (13, 4) NOT NULL DEFAULT ('0.0000'), st_caridoviz NVARCHAR(5) NOT NULL DEFAULT (''), st_ozelkod NVARCHAR(50) NOT NULL DEFAULT (''), st_ozelkod2 NVARCHAR(50) NOT NULL DEFAULT (''), st_ozelkod3 NVARCHAR(50) NOT NULL DEFAULT (''), st_altiskonto numeric (10, 4) NOT NULL DEFAULT ('0.0000'), st_opsiyon SMALLINT DEFAULT ('0'), st_personelkull SMALLINT NOT NULL DEFAULT ('0'), st_acikhesap TINYINT NOT NULL DEFAULT ('0'), st_personel SMALLINT NOT NULL DEFAULT ('0'), st_belgeturu NVARCHAR(20) DEFAULT (NULL), st_gecis NVARCHAR(5) NOT NULL DEFAULT ('4'), st_gecisid NVARCHAR(5) DEFAULT (NULL), st_odeme SMALLINT DEFAULT (NULL), st_aciklama NVARCHAR(250) DEFAULT (NULL), st_muhkod NVARCHAR(30) DEFAULT (NULL), st_muhonay NVARCHAR(1) NOT NULL DEFAULT ('E'), st_durum nchar(10) NOT NULL DEFAULT ('A'), st_sevkiyat datetime NOT NULL DEFAULT ('01.01.1900 00:00:00'), st_gonderim nchar(1), st_sube SMALLINT, st_var NVARCHAR(50), st_var1 NVARCHAR(50), st_var2 NVARCHAR(50))";
                        _ortakTablolarKomutu.ExecuteNonQuery();

                        // Line table indexed on sp_satisno by IX_tbsepet2008 further down, so
                        // reading all lines of one document goes through the index.
                        _ortakTablolarKomutu.CommandText = "CREATE TABLE tbsepet2008 (sp_no int NOT NULL IDENTITY (1, 1) CONSTRAINT PK_tbsepet PRIMARY KEY, sp_satisno int NOT NULL DEFAULT ('0'), sp_urunno int NOT NULL DEFAULT ('0'), sp_urunkod NVARCHAR(50) NOT NULL DEFAULT (''), sp_urunadi NVARCHAR(75) NOT NULL DEFAULT (''), sp_maliyet numeric (13, 4) NOT NULL DEFAULT ('0.0000'), sp_fiyat numeric (13, 4) DEFAULT ('0.0000'), sp_kdv TINYINT DEFAULT ('0'), sp_adet numeric (13, 4) NOT NULL DEFAULT ('0.0000'), sp_birim NVARCHAR(15) NOT NULL DEFAULT (''), sp_tutar numeric (13, 4) DEFAULT ('0.0000'), sp_urunparabirimi NVARCHAR(10) NOT NULL DEFAULT (''), sp_urunfiyat numeric (13, 4) NOT NULL DEFAULT ('0.0000'), sp_urunkur numeric (13, 4) NOT NULL DEFAULT ('0.0000'), sp_iskonto numeric (5, 2) DEFAULT ('0.00'), sp_iskonto2 numeric (5, 2) DEFAULT ('0.00'), sp_iskonto3 numeric (5, 2) DEFAULT ('0.00'), sp_iskonto4 numeric (5, 2) DEFAULT ('0.00'), sp_parabirimi NVARCHAR(8) DEFAULT (NULL), sp_depo TINYINT DEFAULT ('0'), sp_urunsira int NOT NULL DEFAULT ('1'))";
                        _ortakTablolarKomutu.ExecuteNonQuery();

                        _ortakTablolarKomutu.CommandText = "CREATE TABLE tbsipsat (sipsat_id int NOT NULL IDENTITY (1, 1) CONSTRAINT PK_tbsipsat PRIMARY KEY, sipsat_seribelgeno NVARCHAR(4), sipsat_belgeno NVARCHAR(15), sipsat_tarih datetime, sipsat_carino bigint NOT NULL, sipsat_carisube bigint NOT NULL, sipsat_tutar numeric (13, 4), sipsat_kur numeric (13, 4), sipsat_doviz NVARCHAR(5), sipsat_caritutar numeric (13, 4), sipsat_carikur numeric (13, 4), sipsat_caridoviz NVARCHAR(5), sipsat_ozelkod NVARCHAR(50), sipsat_ozelkod2 NVARCHAR(50), sipsat_ozelkod3 NVARCHAR(50), sipsat_altiskonto numeric (10, 4), sipsat_opsiyon SMALLINT, sipsat_personelkull SMALLINT, sipsat_acikhesap TINYINT, sipsat_personel SMALLINT, sipsat_belgeturu NVARCHAR(20), sipsat_gecis NVARCHAR(5), sipsat_gecisid NVARCHAR(5), sipsat_odeme SMALLINT, sipsat_aciklama NVARCHAR(250), sipsat_muhkod NVARCHAR(30), sipsat_muhonay NVARCHAR(1) NOT NULL DEFAULT ('E'), sipsat_durum NVARCHAR(1) NOT NULL DEFAULT ('A'), sipsat_sevkiyat datetime, sipsat_sube TINYINT DEFAULT '0', sipsat_onay NVARCHAR(1) NOT NULL DEFAULT ('H'), sipsat_personelonay SMALLINT, st_var NVARCHAR(50), st_var1 NVARCHAR(50), st_var2 NVARCHAR(50))";
                        _ortakTablolarKomutu.ExecuteNonQuery();

                        _ortakTablolarKomutu.CommandText = "CREATE TABLE tbsipsatsepet (sipsatsp_no int NOT NULL IDENTITY (1, 1) CONSTRAINT PK_tbsipsatsepet PRIMARY KEY, sipsatsp_satisno int, sipsatsp_urunno bigint, sipsatsp_urunkod NVARCHAR(30), sipsatsp_urunadi NVARCHAR(75), sipsatsp_maliyet numeric (13, 4), sipsatsp_fiyat numeric (13, 4), sipsatsp_kdv TINYINT, sipsatsp_adet numeric (13, 4), sipsatsp_birim NVARCHAR(15), sipsatsp_tutar numeric (13, 4), sipsatsp_urunparabirimi NVARCHAR(5), sipsatsp_urunfiyat numeric (13, 4), sipsatsp_urunkur numeric (13, 4), sipsatsp_iskonto numeric (5, 2), sipsatsp_iskonto2 numeric (5, 2), sipsatsp_iskonto3 numeric (5, 2), sipsatsp_iskonto4 numeric (5, 2), sipsatsp_parabirimi NVARCHAR(8), sipsatsp_depo SMALLINT, sipsatsp_urunsira bigint NOT NULL DEFAULT '1', sipsatsp_promsira bigint NOT NULL DEFAULT '1', sipsatsp_stoksira bigint NOT NULL DEFAULT '0')";
                        _ortakTablolarKomutu.ExecuteNonQuery();

                        _ortakTablolarKomutu.CommandText = "CREATE TABLE tbsirket (si_id int NOT NULL CONSTRAINT PK_tbsirket PRIMARY KEY DEFAULT ('99'), si_logo NVARCHAR(50) DEFAULT (NULL), si_tckimlik NVARCHAR(11) DEFAULT (NULL), si_kisaadi NVARCHAR(100) DEFAULT (NULL), si_unvan NVARCHAR(100) DEFAULT (NULL), si_yetkili NVARCHAR(100) DEFAULT (NULL), si_vd NVARCHAR(30) DEFAULT (NULL), si_vdno NVARCHAR(11) DEFAULT (NULL), si_adres NVARCHAR(255) DEFAULT (NULL), si_ilce NVARCHAR(30) DEFAULT (NULL), si_il NVARCHAR(30) DEFAULT (NULL), si_tel NVARCHAR(20) DEFAULT (NULL), si_tel2 NVARCHAR(20) DEFAULT (NULL), si_cep NVARCHAR(20) DEFAULT (NULL), si_cep2 NVARCHAR(20) DEFAULT (NULL), si_fax NVARCHAR(20) DEFAULT (NULL), si_sube NVARCHAR(6) DEFAULT (NULL))";
                        _ortakTablolarKomutu.ExecuteNonQuery();

                        _ortakTablolarKomutu.CommandText = "CREATE TABLE tbstok2008 (so_no int NOT NULL CONSTRAINT PK_tbstok PRIMARY KEY IDENTITY (2, 1), so_islemno bigint DEFAULT '0', so_islemyeri NVARCHAR(20) NOT NULL DEFAULT '', so_islem nchar(1) NOT NULL DEFAULT 'G', so_adet numeric(13, 4) DEFAULT '0.0000', so_fiyatalis numeric(13, 4) DEFAULT '0.0000', so_fiyatsatis numeric(13, 4) DEFAULT '0.0000', so_islemtarihi datetime, so_urno bigint DEFAULT '0', so_imaltarihi datetime, so_sktarihi datetime, so_depo SMALLINT DEFAULT '0', so_izahat NVARCHAR(20) DEFAULT NULL, so_urunsira bigint DEFAULT '1', so_sube TINYINT DEFAULT '0')";
                        _ortakTablolarKomutu.ExecuteNonQuery();

                        _ortakTablolarKomutu.CommandText = "CREATE TABLE tbstokenvanter (soen_id int NOT NULL CONSTRAINT PK_tbstokenvanter PRIMARY KEY, soen_urunno SMALLINT, soen_yer NVARCHAR(30), soen_adet numeric (13, 2), soen_no SMALLINT)";
                        _ortakTablolarKomutu.ExecuteNonQuery();

                        // Product master. IX_tburun further down indexes ur_adi, ur_kod and
                        // ur_grup together in that order.
                        _ortakTablolarKomutu.CommandText = "CREATE TABLE tburun (ur_no int NOT NULL CONSTRAINT PK_tburun PRIMARY KEY, ur_adi NVARCHAR(275), ur_noweb int, ur_kod NVARCHAR(50), ur_ozelkod NVARCHAR(50), ur_ozelkod2 NVARCHAR(50), ur_ozelkod3 NVARCHAR(50), ur_ozelkod4 NVARCHAR(50), ur_ozelkod5 NVARCHAR(50), ur_ozelkod6 NVARCHAR(50), ur_grup NVARCHAR(15) NOT NULL DEFAULT (''), ur_altgrup NVARCHAR(15), ur_marka NVARCHAR(20), ur_model NVARCHAR(20), ur_firma NVARCHAR(40), ur_doviz NVARCHAR(5), ur_kdv TINYINT DEFAULT ((0)), ur_satiskdv TINYINT DEFAULT ((0)), ur_serinokaydet nchar(1) DEFAULT ('N'), ur_resim NVARCHAR(255), ur_kayittar datetime, ur_kullbirim NVARCHAR(20) DEFAULT (''), ur_depo TINYINT DEFAULT ((0)), ur_durum nchar(1) DEFAULT ('A'), ur_minimum TINYINT DEFAULT ((0)), ur_optimum int, ur_maksimum int, ur_tipi NVARCHAR(30), ur_ozellik ntext, ur_raf NVARCHAR(25), ur_muadilkod NVARCHAR(255), ur_gonderim nchar(1), ur_sube TINYINT, ur_garantisure SMALLINT, ur_otv SMALLINT, ur_oiv SMALLINT, ur_minsatiskari decimal(7, 4))";
                        _ortakTablolarKomutu.ExecuteNonQuery();

                        // Unit and price rows per product, linked by bi_urno. IX_tburunbirim leads
                        // with bi_urno, so lookups by product can use it.
                        _ortakTablolarKomutu.CommandText = "CREATE TABLE tburunbirim (bi_no int NOT NULL PRIMARY KEY, bi_urno int NOT NULL, bi_birim NVARCHAR(20) NOT NULL DEFAULT ('0'), bi_carpan numeric (13, 4) NOT NULL DEFAULT ('0.0000'), bi_maaliyet numeric (13, 4) NOT NULL DEFAULT ('0.0000'), bi_alisfiyat numeric (13, 4) NOT NULL DEFAULT ('0.0000'), bi_satisfiyat1 numeric (13, 4) NOT NULL DEFAULT ('0.0000'), bi_satisfiyat2 numeric (13, 4) NOT NULL DEFAULT ('0.0000'), bi_satisfiyat3 numeric (13, 4) NOT NULL DEFAULT ('0.0000'), bi_satisfiyat4 numeric (13, 4) NOT NULL DEFAULT ('0.0000'), bi_satisfiyat5 numeric (13, 4) NOT NULL DEFAULT ('0.0000'), bi_satisfiyat6 numeric (13, 4) NOT NULL DEFAULT ('0.0000'), bi_satisfiyat7 numeric (13, 4) NOT NULL DEFAULT ('0.0000'), bi_satisfiyat8 numeric (13, 4) NOT NULL DEFAULT ('0.0000'), bi_satisfiyat9 numeric (13, 4) NOT NULL DEFAULT ('0.0000'), bi_satisfiyat10 numeric (13, 4) NOT NULL DEFAULT ('0.0000'), bi_kullfiyat NVARCHAR(6) NOT NULL DEFAULT (''), bi_stoktoplam numeric (13, 4) NOT NULL DEFAULT ('0'), bi_barkodtur NVARCHAR(25) NOT NULL DEFAULT (''), bi_barkod NVARCHAR(30) NOT NULL DEFAULT (''), bi_en numeric (10, 3) NOT NULL DEFAULT ('0.000'), bi_boy numeric (10, 3) NOT NULL DEFAULT ('0.000'), bi_yukseklik numeric (10, 3) NOT NULL DEFAULT ('0.000'), bi_hacim numeric (10, 3) NOT NULL DEFAULT ('0.000'), bi_agirlik numeric (10, 3) NOT NULL DEFAULT ('0.000'), bi_sube TINYINT, bi_raf1 NVARCHAR(20), bi_raf2 NVARCHAR(20), bi_raf3 NVARCHAR(20), bi_stokminimum int, bi_stokoptimum int, bi_stokmaksimum int)";
                        _ortakTablolarKomutu.ExecuteNonQuery();

                        _ortakTablolarKomutu.CommandText = "CREATE TABLE tbsenet (sn_no int NOT NULL CONSTRAINT PK_tbsenet PRIMARY KEY, sn_ozelkod NVARCHAR(50), sn_takipno NVARCHAR(15) NOT NULL, sn_snno NVARCHAR(10) NOT NULL DEFAULT '', sn_tutarson numeric (13, 4) NOT NULL DEFAULT '0.0000', sn_tutarsonbirim NVARCHAR(10) NOT NULL DEFAULT '', sn_tutarsonkur numeric (13, 4) NOT NULL DEFAULT '0.0000', sn_durum NVARCHAR(50) NOT NULL, sn_vadetarih datetime NOT NULL DEFAULT '0000-00-00', sn_sahibi NVARCHAR(30) NOT NULL, sn_cirosahibi NVARCHAR(30) DEFAULT NULL, sn_sonkisi NVARCHAR(30) DEFAULT NULL, sn_kasideyeri NVARCHAR(30) DEFAULT NULL, sn_aciklama NVARCHAR(250) DEFAULT NULL, sn_sube TINYINT DEFAULT '1', sn_islemtarihi datetime, sn_carino int, sn_odemetutar numeric (13, 4), sn_odemebirim NVARCHAR(10), sn_odemekur numeric (13, 4))";
                        _ortakTablolarKomutu.ExecuteNonQuery();

                        _ortakTablolarKomutu.CommandText = "CREATE TABLE tbsenethareket (sh_id int NOT NULL CONSTRAINT PK_tbsenethareket PRIMARY KEY, sh_senetno bigint NOT NULL, sh_tutar numeric (13, 4) NOT NULL, sh_tutarbirim NVARCHAR(10) NOT NULL, sh_tutarkur numeric (13, 4) NOT NULL, sh_islemtarihi datetime NOT NULL, sh_carino SMALLINT NOT NULL, sh_carisube SMALLINT NOT NULL, sh_bankaid SMALLINT NOT NULL, sh_izahat NVARCHAR(50) NOT NULL, sh_personel SMALLINT NOT NULL)";
                        _ortakTablolarKomutu.ExecuteNonQuery();

                        _ortakTablolarKomutu.CommandText = "CREATE TABLE tbcek (ck_no int NOT NULL CONSTRAINT PK_tbcek PRIMARY KEY, ck_ozelkod NVARCHAR(50), ck_takipno NVARCHAR(15), ck_bankaid SMALLINT DEFAULT '0', ck_bankail NVARCHAR(20), ck_bankasube NVARCHAR(20), ck_kasideyeri NVARCHAR(20) DEFAULT NULL, ck_cekno NVARCHAR(10) DEFAULT '', ck_hesapno NVARCHAR(10) DEFAULT NULL, ck_tutarson numeric (13, 4) DEFAULT '0.0000', ck_tutarsonbirim NVARCHAR(10) DEFAULT '', ck_tutarsonkur numeric (13, 4) DEFAULT '0.0000', ck_durum NVARCHAR(50), ck_vadetarih datetime DEFAULT '0000-00-00', ck_sahibi NVARCHAR(30) DEFAULT '', ck_cirosahibi NVARCHAR(30) DEFAULT NULL, ck_aciklama NVARCHAR(250) DEFAULT NULL, ck_sube TINYINT DEFAULT '0', ck_islemtarihi datetime, ck_carino int, ck_odememiktar numeric (13, 4), ck_odemebirim NVARCHAR(10), ck_odemekur numeric (13, 4))";
                        _ortakTablolarKomutu.ExecuteNonQuery();

                        _ortakTablolarKomutu.CommandText = "CREATE TABLE tbcekhareket (ch_id int NOT NULL CONSTRAINT PK_tbcekhareket PRIMARY KEY, ch_cekno bigint, ch_tutar numeric (13, 4), ch_tutarbirim NVARCHAR(10), ch_tutarkur numeric (13, 4), ch_islemtarihi datetime, ch_carino SMALLINT, ch_carisube SMALLINT, ch_bankaid SMALLINT DEFAULT '0', ch_izahat NVARCHAR(50), ch_personel SMALLINT)";
                        _ortakTablolarKomutu.ExecuteNonQuery();

                        _ortakTablolarKomutu.CommandText = "CREATE TABLE tbkdvdepartman (kd_id int NOT NULL CONSTRAINT PK_tbkdvdepartman PRIMARY KEY, kd_ad NVARCHAR(50) NOT NULL DEFAULT '', kd_no SMALLINT NOT NULL DEFAULT '0', kd_kdv TINYINT NOT NULL DEFAULT '0')";
                        _ortakTablolarKomutu.ExecuteNonQuery();

                        _ortakTablolarKomutu.CommandText = "CREATE TABLE tbkasaisim (kai_no int NOT NULL CONSTRAINT PK_tbkasaisim PRIMARY KEY, kai_adi NVARCHAR(20) DEFAULT NULL, kai_personel SMALLINT DEFAULT NULL, kai_varsay nchar(1) NOT NULL DEFAULT 'H', kai_anakasa nchar(1) NOT NULL DEFAULT 'H', kai_sube SMALLINT DEFAULT '0')";
                        _ortakTablolarKomutu.ExecuteNonQuery();

                        _ortakTablolarKomutu.CommandText = "CREATE TABLE tbstokmiktar (stok_id int NOT NULL CONSTRAINT PK_tbstokmiktar PRIMARY KEY IDENTITY (1, 1), stok_urunno bigint, stok_miktar numeric (13, 4) DEFAULT 0, stok_grupid int DEFAULT 0)";
                        _ortakTablolarKomutu.ExecuteNonQuery();

                        _ortakTablolarKomutu.CommandText = "CREATE TABLE tbstoksayim (stsy_no int NOT NULL CONSTRAINT PK_tbstoksayim PRIMARY KEY IDENTITY (1, 1), stsy_tarih datetime NOT NULL DEFAULT '0000-00-00 00:00:00', stsy_depo SMALLINT NOT NULL DEFAULT '0', stsy_personel SMALLINT NOT NULL DEFAULT '0', stsy_aciklama NVARCHAR(255) DEFAULT NULL, stsy_uygula nchar(2) NOT NULL DEFAULT 'H', stsy_sube TINYINT DEFAULT '0')";
                        _ortakTablolarKomutu.ExecuteNonQuery();

                        _ortakTablolarKomutu.CommandText = "CREATE TABLE tbstoksayimsp (sysp_no int NOT NULL CONSTRAINT PK_tbstoksayimsp PRIMARY KEY IDENTITY (2, 1), sysp_stoksayimno bigint NOT NULL DEFAULT '0', sysp_urno bigint NOT NULL DEFAULT '0', sysp_saymiktar numeric(13, 4) NOT NULL DEFAULT '0.0000', sysp_mevmiktar numeric(13, 4) NOT NULL DEFAULT '0.0000', sysp_urfiyat numeric(13, 4) NOT NULL DEFAULT '0.0000', sysp_birim NVARCHAR(20) NOT NULL DEFAULT '0', sysp_ur_adi NVARCHAR(75) NOT NULL DEFAULT (''), sysp_bi_barkod NVARCHAR(30) NOT NULL DEFAULT (''), sysp_ur_kod NVARCHAR(50), sysp_doviz NVARCHAR(255) DEFAULT NULL)";
                        _ortakTablolarKomutu.ExecuteNonQuery();

                        _ortakTablolarKomutu.CommandText = "CREATE TABLE tbdepohareket (dh_no int NOT NULL CONSTRAINT PK_tbdepohareket PRIMARY KEY IDENTITY (2, 1), dh_tarih datetime NOT NULL DEFAULT '0000-00-00 00:00:00', dh_girisdepo SMALLINT NOT NULL DEFAULT '0', dh_belgeno NVARCHAR(15) DEFAULT NULL, dh_cikisdepo SMALLINT NOT NULL DEFAULT '0', dh_personel SMALLINT NOT NULL DEFAULT '0', dh_belgeturu NVARCHAR(20) DEFAULT NULL, dh_aciklama NVARCHAR(255) DEFAULT NULL, dh_kur numeric(13, 4) DEFAULT NULL, dh_tutar numeric(13, 4) NOT NULL DEFAULT '0.0000', dh_stokhareket nchar(2) NOT NULL DEFAULT 'E', dh_personelkull SMALLINT NOT NULL, dh_durum nchar(2) NOT NULL, dh_sube TINYINT DEFAULT '0')";
                        _ortakTablolarKomutu.ExecuteNonQuery();

                        _ortakTablolarKomutu.CommandText = "CREATE TABLE tbdeposepet (so_no int NOT NULL CONSTRAINT PK_tbdeposepet PRIMARY KEY IDENTITY (2, 1), so_hareketno bigint NOT NULL DEFAULT '0', so_adet numeric (13, 4) NOT NULL DEFAULT '0.0000', so_birim NVARCHAR(20) NOT NULL DEFAULT '', so_fiyatsatis numeric (13, 4) NOT NULL DEFAULT '0.0000', so_kdv TINYINT NOT NULL DEFAULT '0', so_urno SMALLINT NOT NULL DEFAULT '0', so_urkod NVARCHAR(30) NOT NULL, so_uradi NVARCHAR(75) NOT NULL, so_depo SMALLINT NOT NULL DEFAULT '0', so_serino NVARCHAR(50) DEFAULT NULL, so_stoksira NVARCHAR(50) DEFAULT '0', so_urunsira NVARCHAR(50) DEFAULT '0')";
                        _ortakTablolarKomutu.ExecuteNonQuery();

                        _ortakTablolarKomutu.CommandText = "CREATE TABLE tbtopluduzenleme (td_no int NOT NULL CONSTRAINT PK_tbtopluduzenleme PRIMARY KEY IDENTITY (2, 1), td_ur_no bigint  DEFAULT '0', td_ur_kod NVARCHAR(30) DEFAULT NULL, td_ur_muadilkod NVARCHAR(255), td_ur_ozelkod NVARCHAR(50) DEFAULT NULL, td_ur_ozelkod2 NVARCHAR(50) DEFAULT NULL, td_ur_ozelkod3 NVARCHAR(50) DEFAULT NULL, td_ur_ozelkod4 NVARCHAR(50) DEFAULT NULL, td_ur_ozelkod5 NVARCHAR(50) DEFAULT NULL, td_ur_ozelkod6 NVARCHAR(50) DEFAULT NULL, td_ur_adi NVARCHAR(75), td_ur_grup NVARCHAR(15)  DEFAULT '', td_ur_altgrup NVARCHAR(15) DEFAULT NULL, td_ur_marka NVARCHAR(20) DEFAULT NULL, td_ur_model NVARCHAR(20) DEFAULT NULL, td_ur_firma NVARCHAR(40) DEFAULT NULL, td_ur_doviz NVARCHAR(5) DEFAULT NULL, td_ur_kdv TINYINT DEFAULT '0', td_ur_satiskdv int, td_ur_otv int, td_ur_oiv int, td_ur_aciklama NVARCHAR(250) DEFAULT NULL, td_ur_serinokaydet nchar(2)  DEFAULT 'N', td_ur_resim NVARCHAR(255) DEFAULT 'urundefault.png', td_ur_kayittar datetime DEFAULT NULL, td_ur_kullbirim NVARCHAR(20)  DEFAULT '', td_ur_depo int  DEFAULT '0', td_ur_durum nchar(2) DEFAULT 'A', td_ur_tipi NVARCHAR(30), td_ur_ozellik ntext, td_ur_garantisure int, td_ur_minsatiskari numeric (7, 4), td_bi_no int  DEFAULT '0', td_bi_birim NVARCHAR(20)  DEFAULT '', td_bi_carpan numeric (13, 4)  DEFAULT '0.0000', td_bi_maaliyet numeric (13, 4)  DEFAULT '0.0000', td_bi_alisfiyat numeric (13, 4)  DEFAULT '0.0000', td_bi_satisfiyat1 numeric (13, 4)  DEFAULT '0.0000', td_bi_satisfiyat2 numeric (13, 4)  DEFAULT '0.0000', td_bi_satisfiyat3 numeric (13, 4)  DEFAULT '0.0000', td_bi_satisfiyat4 numeric (13, 4)  DEFAULT '0.0000', td_bi_satisfiyat5 numeric (13, 4)  DEFAULT '0.0000', td_bi_satisfiyat6 numeric (13, 4)  DEFAULT '0.0000', td_bi_satisfiyat7 numeric (13, 4)  DEFAULT '0.0000', td_bi_satisfiyat8 numeric (13, 4)  DEFAULT '0.0000', td_bi_satisfiyat9 numeric (13, 4)  DEFAULT '0.0000', td_bi_satisfiyat10 numeric (13, 4)  DEFAULT '0.0000', td_bi_kullfiyat NVARCHAR(6)  DEFAULT '', td_bi_stoktoplam numeric (13, 4)  DEFAULT '0.0000', td_bi_barkodtur NVARCHAR(25)  DEFAULT '', td_bi_barkod NVARCHAR(30), td_bi_en numeric (10, 3), td_bi_boy numeric (10, 3), td_bi_yukseklik numeric (10, 3), td_bi_hacim numeric (10, 3), td_bi_agirlik numeric (10, 3), td_bi_raf1 NVARCHAR(20), td_bi_raf2 NVARCHAR(20), td_bi_raf3 NVARCHAR(20), td_bi_stokminimum int, td_bi_stokoptimum int, td_bi_stokmaksimum int, td_duzenpersonel int  DEFAULT '0');";
                        _ortakTablolarKomutu.ExecuteNonQuery();

                        _ortakTablolarKomutu.CommandText = "CREATE TABLE tbyetki (yt_no int NOT NULL CONSTRAINT PK_tbyetki PRIMARY KEY, yt_grup NVARCHAR(30) NOT NULL DEFAULT '', yt_kod ntext NOT NULL)";
                        _ortakTablolarKomutu.ExecuteNonQuery();

                        _ortakTablolarKomutu.CommandText = "CREATE TABLE tbnakit2008 (nk_no int NOT NULL CONSTRAINT PK_tbnakit PRIMARY KEY, nk_satisno bigint NOT NULL, nk_belgeno NVARCHAR(10) NOT NULL, nk_tutar numeric(13, 4) NOT NULL DEFAULT '0.0000', nk_tutarbirim NVARCHAR(10) NOT NULL, nk_tutarkur numeric(13, 4) NOT NULL DEFAULT '0.0000', nk_tutarson numeric(13, 4) NOT NULL DEFAULT '0.0000', nk_tutarsonbirim NVARCHAR(10) NOT NULL, nk_tutarsonkur numeric(13, 4) NOT NULL DEFAULT '0.0000', nk_islemtarih datetime NOT NULL DEFAULT '0000-00-00 00:00:00', nk_vadetarih datetime NOT NULL, nk_odeyen NVARCHAR(30) NOT NULL, nk_carino bigint NOT NULL DEFAULT '0', nk_carisube bigint NOT NULL, nk_islem nchar(2) NOT NULL DEFAULT 'G', nk_izahat NVARCHAR(50) DEFAULT NULL, nk_aciklama NVARCHAR(250) DEFAULT NULL, nk_personel SMALLINT NOT NULL DEFAULT '0')";
                        _ortakTablolarKomutu.ExecuteNonQuery();

                        // IX_tbsonfiyat further down leads with sf_urunno, then sf_carino, then
                        // sf_tarih, so a product-and-customer lookup can walk the dates in order.
                        _ortakTablolarKomutu.CommandText = "CREATE TABLE tbsonfiyat (sf_id int NOT NULL CONSTRAINT PK_tbsonfiyat PRIMARY KEY IDENTITY(2, 1), sf_tarih datetime NOT NULL DEFAULT '1900-01-01 00:00:00', sf_carino bigint NOT NULL, sf_urunno bigint NOT NULL, sf_sonfiyat numeric(13, 4) NOT NULL)";
                        _ortakTablolarKomutu.ExecuteNonQuery();

                        _ortakTablolarKomutu.CommandText = "CREATE TABLE tbduzensipsat3 (dz_id int NOT NULL CONSTRAINT PK_tbduzensipsat3 PRIMARY KEY, dz_alan NVARCHAR(30) NOT NULL DEFAULT '', dz_tablo NVARCHAR(25) NOT NULL DEFAULT '', dz_aciklama NVARCHAR(50) NOT NULL DEFAULT '', dz_sol SMALLINT NOT NULL DEFAULT '0', dz_ust SMALLINT NOT NULL DEFAULT '0', dz_font NVARCHAR(50) NOT NULL DEFAULT 'Arial', dz_fontsize TINYINT NOT NULL DEFAULT '9', dz_genislik SMALLINT NOT NULL DEFAULT '100', dz_hizalama NVARCHAR(10) NOT NULL DEFAULT 'left', dz_renk NVARCHAR(6) NOT NULL DEFAULT '000000', dz_yazibicim NVARCHAR(30) NOT NULL DEFAULT '||', dz_subeno SMALLINT NOT NULL DEFAULT '0')";
                        _ortakTablolarKomutu.ExecuteNonQuery();

                        _ortakTablolarKomutu.CommandText = "CREATE TABLE tbduzenfatura3 (dz_id int NOT NULL CONSTRAINT PK_tbduzenfatura3 PRIMARY KEY, dz_alan NVARCHAR(65) NOT NULL DEFAULT '', dz_tablo NVARCHAR(25) NOT NULL DEFAULT '', dz_aciklama NVARCHAR(250) NOT NULL DEFAULT '', dz_sol SMALLINT NOT NULL DEFAULT '0', dz_ust SMALLINT NOT NULL DEFAULT '0', dz_font NVARCHAR(50) NOT NULL DEFAULT 'Arial', dz_fontsize TINYINT NOT NULL DEFAULT '9', dz_genislik SMALLINT NOT NULL DEFAULT '100', dz_hizalama NVARCHAR(10) NOT NULL DEFAULT 'left', dz_renk NVARCHAR(6) NOT NULL DEFAULT '000000', dz_yazibicim NVARCHAR(30) NOT NULL DEFAULT '||', dz_subeno SMALLINT NOT NULL DEFAULT '0')";
                        _ortakTablolarKomutu.ExecuteNonQuery();

                        _ortakTablolarKomutu.CommandText = "CREATE TABLE tbduzen (dz_id int NOT NULL CONSTRAINT PK_tbduzen PRIMARY KEY IDENTITY (1, 1), dz_alan NVARCHAR(500) NOT NULL DEFAULT '', dz_tablo NVARCHAR(25) NOT NULL DEFAULT '', dz_aciklama NVARCHAR(500) NOT NULL, dz_sol int NOT NULL DEFAULT ((0)), dz_ust int NOT NULL DEFAULT ((0)), dz_genislik int NOT NULL DEFAULT ((100)), dz_yukseklik int NOT NULL DEFAULT ((16)), dz_hizalama NVARCHAR(10) NOT NULL DEFAULT 'left', dz_subeno int NOT NULL DEFAULT ((0)), dz_dizaynismi NVARCHAR(50) NOT NULL, dz_dizaynno SMALLINT NOT NULL)";
                        _ortakTablolarKomutu.ExecuteNonQuery();

                        _ortakTablolarKomutu.CommandText = "CREATE TABLE tbsubeayar (sa_id int NOT NULL CONSTRAINT PK_tbsubeayar PRIMARY KEY IDENTITY (1, 1), sa_sube int NOT NULL DEFAULT ((0)), sa_fatsat_ayar1 NVARCHAR(250) NOT NULL DEFAULT '', sa_fatsat_ayar2 NVARCHAR(250) NOT NULL DEFAULT '', sa_fatsat_ayar3 NVARCHAR(250) NOT NULL DEFAULT '', sa_fatsat_ayar4 NVARCHAR(250) NOT NULL DEFAULT '', sa_fatsat_ayar5 NVARCHAR(250) NOT NULL DEFAULT '', sa_dhf_ayar1 NVARCHAR(250) NOT NULL DEFAULT '', sa_dhf_ayar2 NVARCHAR(250) NOT NULL DEFAULT '', sa_dhf_ayar3 NVARCHAR(250) NOT NULL DEFAULT '', sa_sipsat_ayar1 NVARCHAR(250) NOT NULL DEFAULT '', sa_sipsat_ayar2 NVARCHAR(250) NOT NULL DEFAULT '', sa_sipsat_ayar3 NVARCHAR(250) NOT NULL DEFAULT '', sa_sipsat_ayar4 NVARCHAR(250) NOT NULL DEFAULT '')";
                        _ortakTablolarKomutu.ExecuteNonQuery();

                        // Indexes come after all the tables, because each CREATE INDEX needs its
                        // table to exist already.
                        _ortakTablolarKomutu.CommandText = "CREATE NONCLUSTERED INDEX IX_tbsepet2008 ON tbsepet2008 (sp_satisno)";
                        _ortakTablolarKomutu.ExecuteNonQuery();

                        _ortakTablolarKomutu.CommandText = "CREATE NONCLUSTERED INDEX IX_tbsonfiyat ON tbsonfiyat (sf_urunno, sf_carino, sf_tarih)";
                        _ortakTablolarKomutu.ExecuteNonQuery();

                        _ortakTablolarKomutu.CommandText = "CREATE NONCLUSTERED INDEX IX_tbstokmiktar ON tbstokmiktar (stok_urunno)";
                        _ortakTablolarKomutu.ExecuteNonQuery();

                        _ortakTablolarKomutu.CommandText = "CREATE NONCLUSTERED INDEX IX_tburun ON tburun (ur_adi, ur_kod, ur_grup)";
                        _ortakTablolarKomutu.ExecuteNonQuery();

                        _ortakTablolarKomutu.CommandText = "CREATE NONCLUSTERED INDEX IX_tbcari ON tbcari (cr_adi, cr_kod)";
                        _ortakTablolarKomutu.ExecuteNonQuery();

                        _ortakTablolarKomutu.CommandText = "CREATE NONCLUSTERED INDEX IX_tbgrup ON tbgrup (gr_adi)";
                        _ortakTablolarKomutu.ExecuteNonQuery();

                        _ortakTablolarKomutu.CommandText = "CREATE NONCLUSTERED INDEX IX_tburunbirim ON tburunbirim (bi_urno, bi_barkod, bi_birim, bi_kullfiyat)";
                        _ortakTablolarKomutu.ExecuteNonQuery();

                        _ortakTablolarKomutu.CommandText = "CREATE NONCLUSTERED INDEX IX_tbkosul ON tbkosul (sk_durum, sk_yer)";
                        _ortakTablolarKomutu.ExecuteNonQuery();

                        _ortakTablolarKomutu.CommandText = "CREATE NONCLUSTERED INDEX IX_tbayarlar ON tbayarlar (ay_alan)";
                        _ortakTablolarKomutu.ExecuteNonQuery();

                        // Seeds the new tables from the server through tools.wsDownData, passing a
                        // column list twice, a WHERE clause and a table name twice. Only staff
                        // with ps_durum='A' are requested here.
                        tools.wsDownData("ps_no, ps_adi, ps_durum, ps_kulladi, ps_sifre, ps_salt, ps_rut, ps_sube, ps_depo, ps_grup, ps_iskontolimiti", "ps_no, ps_adi, ps_durum, ps_kulladi, ps_sifre, ps_salt, ps_rut, ps_sube, ps_depo, ps_grup, ps_iskontolimiti", "WHERE ps_durum='A'", "tbpersonel", "tbpersonel");
                        // Brings down just four named settings and only their ay_alan and
                        // ay_degerstr columns. ay_degerint stays NULL for these rows.
                        tools.wsDownData("ay_alan, ay_degerstr", "ay_alan, ay_degerstr", "WHERE ay_alan IN ('depo_hareket_fiyat', 'stok_sayim_fiyat', 'risklimitinisor', 'donem')", "tbayarlar", "tbayarlar");
                        // The last two calls pass an empty filter, so these tables are requested
                        // without a WHERE clause.
                        tools.wsDownData("kai_no, kai_adi, kai_personel, kai_varsay, kai_anakasa, kai_sube", "kai_no, kai_adi, kai_personel, kai_varsay, kai_anakasa, kai_sube", "", "tbkasaisim", "tbkasaisim");
                        tools.wsDownData("yt_no, yt_grup, yt_kod", "yt_no, yt_grup, yt_kod", "", "tbyetki", "tbyetki");


                        // CreateSubKey opens the key when it exists and creates it when it does
                        // not, so the following reads and writes have a key to work on.
                        RegistryKey _mobRegKey = Registry.CurrentUser.CreateSubKey("Mobile Beldelix");
                        // The user is asked about Windows CE only when no CEGorunumu value is
                        // stored. Otherwise the question is skipped.
                        if (_mobRegKey.GetValue("CEGorunumu") == null)
                        {
                            // The question defaults to No (Button2), so UsingCE becomes true only
                            // when the user explicitly picks Yes.
                            DataAccessLayer.Diger.UsingCE = (MessageBox.Show("Cihazın işletim sistemi Windows CE mi?\n\n(Cihazın işletim sistemini Control Panel veya Settings>About'tan öğrenebilirsiniz. Eğer programın görünümünde hatalarla karşılaşırsanız Ayarlar>Opsiyonel'de [x] Ce Görünümü Kullan ayarını değiştiriniz.)", "Opsiyonel", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes);
                        }
                        // Written on every pass. When a value was already stored, the current
                        // in-memory UsingCE is written over it.
                        _mobRegKey.SetValue("CEGorunumu", DataAccessLayer.Diger.UsingCE);
                        // Both data-fetch flags are reset to false for the new database, and the
                        // last-fetch time is set to a fixed early timestamp. Every record should
                        // then count as newer than the last fetch.
                        _mobRegKey.SetValue("VeriAlYapildi", false);
                        _mobRegKey.SetValue("IlkVeriAlYapildi", false);
                        // The day and month in the parsed string are equal, so the result does not
                        // depend on whether the culture reads day or month first.
                        _mobRegKey.SetValue("SonVeriAlmaZamani", Convert.ToDateTime("01-01-2000 00:00:00"));
                    }
                    else
                    {
                        // Reached when the user answers No or the server probe fails. The message
                        // (in Turkish) says the operation cannot run without an internet
                        // connection.
                        MessageBox.Show("İnternet bağlantınız olmadığından işlem gerçekleştirilemiyor.", "Hata!", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        return null;
                    }
                }

                // Returns the newly created and opened connection on the creation path. When the
                // file existed, it returns the connection that failed to open.
                return DataAccessLayer.Diger.SQLCeConnection;
            }
        }
        #endregion
        #region diger
        /// <summary>
        /// Builds a WHERE fragment for a branch filter. When sart parses to 1, it returns " 1=1 ",
        /// which matches every row. Otherwise it returns a quoted equality. For example, alan
        /// "cr_sube" with Personel.Sube 3 gives cr_sube='3'.
        /// </summary>
        public static string SubeYetkisi(string alan, string sart)
        {
            string _stmt;
            // Convert.ToInt16 turns a null string into 0, which means filtering by branch. A
            // non-numeric string throws FormatException to the caller.
            if (Convert.ToInt16(sart) == 1)
            {
                _stmt = " 1=1 ";
            }
            else
            {
                // The branch number is concatenated into the SQL text inside single quotes.
                // Whatever the caller passes as alan is used as written.
                _stmt = alan + "='" + DataAccessLayer.Personel.Sube + "'";
            }

            return _stmt;
        }
        /// <summary>
        /// This works the other way round from SubeYetkisi. When sart is 1, it gives an unquoted
        /// equality on the staff branch, for example "bi_sube=3". Otherwise it gives
        /// "bi_sube&lt;2", which keeps only values below 2.
        /// </summary>
        public static string SubeFiyat(string alan, string sart)
        {
            string _stmt;
            if (Convert.ToInt16(sart) == 1)
            {
                // There are no quotes here, unlike SubeYetkisi, so the column is compared with a
                // number.
                _stmt = alan + "=" + DataAccessLayer.Personel.Sube;
            }
            else
            {
                // The literal 2 is the fixed upper bound used whenever sart is not 1.
                _stmt = alan + "<2";
            }

            return _stmt;
        }
        /// <summary>
        /// Treats any completed HTTP response from a fixed address as proof that the server can be
        /// reached. Any exception shows its message, returns false and never reaches the caller.
        /// Only Connection() uses it before building the database.
        /// </summary>
        public static bool SunucuBaglantisiVarMi()
        {
            Uri myUri = new Uri("http://www.mobilsatis.example/downloads/pda/version.txt");
            // No Timeout is set on the request, so GetResponse can block the UI thread for the
            // default timeout when the network hangs.
            WebRequest myWebRequest = WebRequest.Create(myUri);
            WebResponse myWebResponse = null;
            try
            {
                // Only the fact that a response arrived is used; the body is never read. The
                // response is closed at once to free the connection.
                myWebResponse = myWebRequest.GetResponse();
                myWebResponse.Close();
                myWebResponse = null;

                return true;
            }
            catch (Exception e)
            {
                // If GetResponse threw, myWebResponse is still null, so Close() throws. The empty
                // catch swallows that, and the method still returns false.
                try
                {
                    MessageBox.Show(e.Message);
                    myWebResponse.Close();
                    myWebResponse = null;
                }
                catch { }

                return false;
            }
        }
        /// <summary>
        /// Reads the hardware device ID through KernelIoControl with the HAL device-ID IOCTL. It
        /// returns the preset-ID bytes as hex, a dash, then the platform-ID bytes as hex. Any
        /// exception, including those raised inside the loop, is caught and turned into a fallback
        /// string, so callers always get a string.
        /// </summary>
        public static string GetDeviceID()
        {
            // Starts at 20 bytes, which holds the five 32-bit fields read after the loop: the
            // buffer size and the offset and size of each ID. The driver asks for more room when
            // the ID bytes do not fit.
            byte[] outArray = new byte[20];
            try
            {
                int retVal;
                bool success = false;

                // The call expects the buffer to start with its own size as a 32-bit value, so
                // that value is written into bytes 0–3 before the first call.
                int outArraySize = outArray.Length;

                // Copy the size into the beginning of the buffer.
                BitConverter.GetBytes(outArraySize).CopyTo(outArray, 0);

                retVal = 0;
                // Loops until the call succeeds. Each failure either grows the buffer and retries,
                // or throws. Without the resize case, the first attempt with a small buffer would
                // end the method.
                while (!success)
                {
                    if (KernelIoControl(IOCTL_HAL_GET_DEVICEID, IntPtr.Zero, 0,
                        outArray, outArraySize, ref retVal))
                    {
                        // SUCCESS
                        success = true;
                    }
                    else
                    {
                        // This works only because the import sets SetLastError = true. Without it,
                        // the error code read here would not come from KernelIoControl.
                        int err = Marshal.GetLastWin32Error();
                        switch (err)
                        {
                            // This throw, like the one in the default case, is caught by the
                            // method's own catch, which then returns the fallback string.
                            case ERROR_NOT_SUPPORTED:
                                throw new NotSupportedException(
                                    "IOCTL_HAL_GET_DEVICEID is not supported " +
                                    "on this device", new Win32Exception(err));

                            // On this error the driver has written the size it needs into the
                            // first 32 bits. The buffer is rebuilt at that size, and the loop
                            // repeats the call.
                            case ERROR_INSUFFICIENT_BUFFER:
                                // The first DWORD should contain 
                                // the size requested by the driver
                                //
                                outArraySize = BitConverter.ToInt32(outArray, 0);

                                // Allocate the right size buffer and copy 
                                // the size in the first part of the buffer.
                                //
                                outArray = new byte[outArraySize];
                                // The new buffer also needs its size in bytes 0–3 before the next
                                // call.
                                BitConverter.GetBytes(outArraySize).CopyTo(outArray, 0);
                                break;
                            // Any other error code throws a Win32Exception, which ends the loop.
                            // The method's catch then returns the fallback string.
                            default:
                                throw new Win32Exception(err, "Unexpected error");
                        }
                    }
                }

                // Read the preset ID
                int dwPresetIDOffset = BitConverter.ToInt32(outArray, 4);
                // Bytes 4–11 hold the preset ID's offset and size within the buffer. Bytes 12–19
                // hold the same two values for the platform ID.
                int dwPresetIDSize = BitConverter.ToInt32(outArray, 8);

                // Read the platform ID
                int dwPlatformIDOffset = BitConverter.ToInt32(outArray, 12);
                int dwPlatformIDSize = BitConverter.ToInt32(outArray, 16);

                StringBuilder _deviceID = new StringBuilder();

                // Each byte becomes two uppercase hex digits. For example, preset bytes 0A FF and
                // platform bytes 01 02 give "0AFF-0102".
                for (int i = dwPresetIDOffset; i < dwPresetIDOffset + dwPresetIDSize; i++)
                {
                    _deviceID.Append(string.Format("{0:X2}", outArray[i]));
                }
                // The dash is always added, so if both IDs are empty the result is just "-".
                _deviceID.Append("-");
                for (int i = dwPlatformIDOffset; i < dwPlatformIDOffset + dwPlatformIDSize; i++)
                {
                    _deviceID.Append(string.Format("{0:X2}", outArray[i]));
                }
                return _deviceID.ToString();
            }
            catch
            {
                // The fallback is the dash-separated hex of every byte from index 4 onward, such
                // as "00-00-00-..." when nothing was filled in. It uses whichever buffer outArray
                // points to, the original 20 bytes or a regrown one.
                return BitConverter.ToString(outArray, 4);
            }
        }
        /// <summary>
        /// Asks the licence web service about one module and returns true only when the text
        /// between &lt;index&gt; and &lt;/index&gt; is exactly "1". For example, index "12" and a
        /// reply containing &lt;12&gt;1&lt;/12&gt; gives true. There is no try block, so
        /// web-service errors reach the caller.
        /// </summary>
        public static bool modulYetki(string _yetkiIndex)
        {
            // The company code is sent with every underscore removed, which is the same form
            // sirketAktif sends.
            string _licenceResult = tools._ws.licenceInfo(tools.Token, Diger.Sirket.Replace("_", ""), _yetkiIndex);
            // The comparison is exact, so values such as "01", " 1" or an empty result all give
            // false.
            if (tools.Between(Convert.ToString(_licenceResult), "<" + _yetkiIndex + ">", "</" + _yetkiIndex + ">") == "1")
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Asks the licence service with an empty module index and reports whether the
        /// &lt;aktif&gt; value is "A" in any case. For example, "a" gives true. Service errors are
        /// not caught here.
        /// </summary>
        public static bool sirketAktif()
        {
            string _licenceResult = tools._ws.licenceInfo(tools.Token, Diger.Sirket.Replace("_", ""), "");
            if (tools.Between(Convert.ToString(_licenceResult), "<aktif>", "</aktif>").ToUpper() == "A")
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Opens the given serial port for GPS only when the stored Navigate setting is true.
        /// Returns true when Open() succeeds. A failure while setting the port name or opening
        /// leaves the port closed and returns false.
        /// </summary>
        public static bool GPSConnect(SerialPort srpGPS)
        {
            bool _gpsStatus = false;

            // The registry read happens before the try. If the key is missing, OpenSubKey returns
            // null, and the GetValue call throws to the caller instead of returning false.
            if (Convert.ToBoolean(Registry.CurrentUser.OpenSubKey("Mobile Beldelix").GetValue("Navigate", false)))
            {
                try
                {
                    // The stored GPSPort number is zero-based, so 1 is added to it. For example,
                    // "2" gives COM3, and a missing value defaults to "0", which gives COM1. A
                    // value Convert.ToInt16 cannot parse throws inside the try, so the method
                    // returns false.
                    srpGPS.PortName = "COM" + (Convert.ToInt16(Registry.CurrentUser.OpenSubKey("Mobile Beldelix").GetValue("GPSPort", "0")) + 1).ToString();
                    // Opening an already open port throws, which this method also reports as
                    // false.
                    srpGPS.Open();
                    _gpsStatus = true;
                }
                catch
                {
                }
            }

            return _gpsStatus;
        }

        /// <summary>
        /// Probes one pixel of the soft-keyboard child window. It writes the Window colour there,
        /// reads the pixel back and restores it. Only when the value read back equals the original
        /// does it send a press and release to that window. SetKeyboardToRegular does the same
        /// thing with the WindowText colour.
        /// </summary>
        public static void SetKeyboardToNumeric()
        {
            // FindWindow looks the window up by class name only. The child found by GetWindow is
            // where every pixel and message below goes.
            IntPtr _sipWindowHandle = FindWindow("SipWndClass", null);
            _sipWindowHandle = GetWindow(_sipWindowHandle, GW_CHILD);

            // Get a handle to the device context.
            IntPtr _imeButtonDC = GetDC(_sipWindowHandle);
            // Get the oroginal color of the pixel.
            Int32 _originalPixel = GetPixel(_imeButtonDC, 2, 2);
            // Set the color of a pixel to change the view.
            // BGR -> SystemColors.Window
            Int32 _pixel = ((SystemColors.Window.R << 0) | (SystemColors.Window.G << 8) | SystemColors.Window.B << 16);
            // The colour is packed in BGR order: red in the low byte, green in the next, blue in
            // the third. For example, white (255,255,255) packs to 0x00FFFFFF.
            SetPixel(_imeButtonDC, 2, 2, _pixel);

            // Get the new color of pixel
            Int32 _newPixel = GetPixel(_imeButtonDC, 2, 2);
            // Reset the Keyboard
            SetPixel(_imeButtonDC, 2, 2, _originalPixel);

            // The values match when the pixel already had the Window colour, or when the write had
            // no effect. In either case the click is sent.
            if (_originalPixel == _newPixel)
            {
                // Send messages to Sip Window to Hide and show to realign the keyboard.
                Microsoft.WindowsCE.Forms.Message ShowMessage =
                    Microsoft.WindowsCE.Forms.Message.Create(_sipWindowHandle, WM_LBUTTONDOWN, new System.IntPtr(1), new System.IntPtr(0x00090009));
                // SendMessage waits for the window to handle the message. The press comes first
                // and the release second, so the window sees a complete click.
                Microsoft.WindowsCE.Forms.MessageWindow.SendMessage(ref ShowMessage);
                ShowMessage =
                    Microsoft.WindowsCE.Forms.Message.Create(_sipWindowHandle, WM_LBUTTONUP, new System.IntPtr(0), new System.IntPtr(0x00090009));
                Microsoft.WindowsCE.Forms.MessageWindow.SendMessage(ref ShowMessage);
            }

            // Release the device context resource.
            ReleaseDC(_sipWindowHandle, _imeButtonDC);
        }

        /// <summary>
        /// The same probe-and-click sequence as SetKeyboardToNumeric, except that the test colour
        /// is WindowText. Since the target colour is different, the click is sent in the opposite
        /// state.
        /// </summary>
        public static void SetKeyboardToRegular()
        {
            IntPtr _sipWindowHandle = FindWindow("SipWndClass", null);
            _sipWindowHandle = GetWindow(_sipWindowHandle, GW_CHILD);

            // Get a handle to the device context.
            IntPtr _imeButtonDC = GetDC(_sipWindowHandle);
            // Get the oroginal color of the pixel.
            Int32 _originalPixel = GetPixel(_imeButtonDC, 2, 2);
            // Set the color of a pixel to change the view.
            // BGR -> SystemColors.WindowText
            Int32 _pixel = ((SystemColors.WindowText.R << 0) | (SystemColors.WindowText.G << 8) | SystemColors.WindowText.B << 16);
            // WindowText is packed into BGR the same way. For example, black (0,0,0) gives 0.
            SetPixel(_imeButtonDC, 2, 2, _pixel);

            // Get the new color of pixel
            Int32 _newPixel = GetPixel(_imeButtonDC, 2, 2);
            // Reset the Keyboard
            SetPixel(_imeButtonDC, 2, 2, _originalPixel);

            // A click is sent only when the pixel read back equals the original, which happens
            // when the pixel already showed WindowText or the write did not take effect.
            if (_originalPixel == _newPixel)
            {
                // Send messages to Sip Window to Hide and show to realign the keyboard.
                Microsoft.WindowsCE.Forms.Message ShowMessage =
                    Microsoft.WindowsCE.Forms.Message.Create(_sipWindowHandle, WM_LBUTTONDOWN, new System.IntPtr(1), new System.IntPtr(0x00090009));
                Microsoft.WindowsCE.Forms.MessageWindow.SendMessage(ref ShowMessage);
                ShowMessage =
                    Microsoft.WindowsCE.Forms.Message.Create(_sipWindowHandle, WM_LBUTTONUP, new System.IntPtr(0), new System.IntPtr(0x00090009));
                Microsoft.WindowsCE.Forms.MessageWindow.SendMessage(ref ShowMessage);
            }

            // Release the device context resource.
            ReleaseDC(_sipWindowHandle, _imeButtonDC);
        }

        /// <summary>
        /// Returns how many whole days from now a due date falls. HesaplamaKriteri "c" uses the
        /// current customer's settings, "o" uses the selected payment method's day count, and any
        /// other value shows an error and adds no days. The date can then be pushed past a weekend.
        /// Lookups go through Connection() and Rows[0], so a null connection or a missing row
        /// throws to the caller.
        /// </summary>
        public static int OpsiyonHesapla(string HesaplamaKriteri, bool CumartesiPazarGelsin, string _odemeSekliSelectedValue)
        {
            // Both dates start at the same instant. The final difference is measured from _time1,
            // so time of day can leave a fraction that the Ceiling at the end rounds up.
            DateTime _time1 = DateTime.Now;
            DateTime _time2 = _time1;

            // ToLower makes "C" and "O" work as well. A null HesaplamaKriteri throws here.
            switch (HesaplamaKriteri.ToLower())
            {
                case "c":
                    SqlCeDataAdapter _daCariOpsiyonu = new SqlCeDataAdapter("SELECT cr_opsiyonaysonu, cr_opsiyon FROM tbcari WHERE cr_no=@cr_no", DataAccessLayer.Connection());
                    // Uses the cr_no column of Cari.GerekliBilgiler. If that row has not been set,
                    // this line throws.
                    _daCariOpsiyonu.SelectCommand.Parameters.AddWithValue("@cr_no", DataAccessLayer.Cari.GerekliBilgiler["cr_no"]);
                    DataSet _dsCariOpsiyonu = new DataSet();
                    _daCariOpsiyonu.Fill(_dsCariOpsiyonu);
                    _daCariOpsiyonu.Dispose();
                    DataRow _drCariOpsiyonu = _dsCariOpsiyonu.Tables[0].Rows[0];
                    // When the flag is 'e', counting starts from the last day of the current month
                    // instead of today.
                    if (_drCariOpsiyonu["cr_opsiyonaysonu"].ToString().ToLower() == "e")
                    {
                        // Moves to the first day of next month and steps back one day, which lands
                        // on the last day of this month at midnight. For example, any time on 15
                        // March gives 31 March 00:00, and in February it gives the 28th or the
                        // 29th.
                        DateTime _firstDayOfMonth = new DateTime(_time1.Year, _time1.Month, 1);
                        _firstDayOfMonth = _firstDayOfMonth.AddMonths(1);
                        _time2 = _firstDayOfMonth.AddDays(-1);
                    }
                    // The customer's option days are always added, whether or not the month-end
                    // flag is set. A NULL cr_opsiyon makes Convert.ToInt16 throw.
                    _time2 = _time2.AddDays(Convert.ToInt16(_drCariOpsiyonu["cr_opsiyon"]));

                    break;
                case "o":
                    SqlCeDataAdapter _daOdemeSekli = new SqlCeDataAdapter("SELECT os_gun FROM tbodemesekli WHERE os_id=@os_id", DataAccessLayer.Connection());
                    // The selected value must parse as a whole number, or Convert.ToInt32 throws
                    // before the query runs.
                    _daOdemeSekli.SelectCommand.Parameters.AddWithValue("@os_id", Convert.ToInt32(_odemeSekliSelectedValue));
                    DataSet _dsOdemeSekli = new DataSet();
                    _daOdemeSekli.Fill(_dsOdemeSekli);
                    _daOdemeSekli.Dispose();
                    DataRow _drOdemeSekliOpsiyonu = _dsOdemeSekli.Tables[0].Rows[0];
                    // A NULL column arrives as DBNull, whose ToString() is "", so an empty or NULL
                    // os_gun adds no days, and the result becomes 0 unless the date is moved past
                    // a weekend.
                    if (_drOdemeSekliOpsiyonu["os_gun"] != null && _drOdemeSekliOpsiyonu["os_gun"].ToString() != "")
                    {
                        // Adds os_gun days to today. For example, 10 days from 12:00 gives exactly
                        // 10.0 days, and the Ceiling keeps that at 10.
                        _time2 = _time2.AddDays(Convert.ToInt16(_drOdemeSekliOpsiyonu["os_gun"]));
                    }

                    break;
                default:
                    // After this message (in Turkish) _time2 still equals _time1, so the result is
                    // 0 unless the weekend rule below moves the date.
                    MessageBox.Show("Opsiyon hesaplama kriteri belirtilmemiş. Bu yüzden belgenin vade tarihi yanlış hesaplanmış olabilir. Lütfen " + DataAccessLayer.Diger.Provider + " yetkilileriyle görüşün.", "Hata!", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    break;
            }

            // When weekends are not allowed, a Saturday due date moves two days ahead and a Sunday
            // moves one, so both land on Monday.
            if (!CumartesiPazarGelsin)
            {
                // DayOfWeek.ToString() returns the enum member name, so the value compared here is
                // the lowercase English name, such as "saturday".
                string _dayOfWeek = _time2.DayOfWeek.ToString().ToLower();
                if (_dayOfWeek == "saturday" || _dayOfWeek == "cumartesi" || _dayOfWeek == "cumartesı")
                {
                    _time2 = _time2.AddDays(2);
                }
                else if (_dayOfWeek == "sunday" || _dayOfWeek == "pazar")
                {
                    _time2 = _time2.AddDays(1);
                }
            }

            // The span can include a fraction when the month-end rule moved _time2 to midnight.
            // For example, from 15 March 10:00 to 31 March 00:00 plus 30 days (30 April 00:00) is
            // 45.58 days.
            TimeSpan _difference = _time2 - _time1;

            // Math.Ceiling rounds any fraction up to the next whole day, so the 45.58-day example
            // returns 46. A span with no fraction, as in the "o" mode with no weekend shift, is
            // returned unchanged.
            return Convert.ToInt32(Math.Ceiling(_difference.TotalDays));
        }
        #endregion
    }
}
