/*
 * Routes barcode scans from one of two hardware paths to one pair of static events and last-value
 * getters. The static constructor asks BarcodeScannerFactory for a scanner; if it gets one,
 * ScannedData feeds _OnScannedData, otherwise the nested native path is used, and Init must be
 * called to create the message window that receives its decode notifications. Both paths cache the
 * decoded text before raising the barcode or 2D (PDF417) event, so handlers can read LastBarcode
 * or LastData. GetData collects data separately through the ScanData dialog.
 */
using System;
using System.Linq;
using MineZa.Barcode;
using DalvaTix.AppForestry.DataObjects;
using DalvaTix.AppForestry.Exchange;
using Microsoft.WindowsCE.Forms;
using System.Media;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace DalvaTix.AppForestry.Systems.Scanner
{
	static class wfScannerManager
	{
		private static readonly IBarcodeScanner _barcodeScanner;

		public static readonly Action Init;

		public static readonly Func<string> FuncSerialNumber;

		private static string _lastBarcode;

		static wfScannerManager()
		{
			// The device's own scanner (PointMobile) reports on the thread that first uses this
			// class; without one the Nautiz X3 message window is used and its events forwarded.
			_barcodeScanner = BarcodeScannerFactory.Create();
			if (_barcodeScanner != null)
			{
				_barcodeScanner.ScannedData += _OnScannedData;
				Init = () => { };
				FuncSerialNumber = () => _barcodeScanner.SerialNumber;
				// Static field initializers run before this constructor body, so this replaces the
				// native-path defaults declared below; both getters then return the same cached
				// text, PDF417 text included.
				FuncLastBarcode = FuncLastData = () => _lastBarcode;
			}
			else
			{
				Init = wfScannerManagerNautizX3.Init;
				FuncSerialNumber = () => "";
				wfScannerManagerNautizX3.OnGotBarcodeEvent += _OnBarcodeEvent;
				wfScannerManagerNautizX3.OnGot2DBarcodeEvent += _On2DBarcodeEvent;
			}
		}
		
		public static string LastBarcode
		{
			// Both public getters read the path the static constructor chose: _lastBarcode for
			// the device's scanner, else the native scanner path's cached values.
			get { return FuncLastBarcode(); }
		}
		
		public static string LastData
		{
			get { return FuncLastData(); }
		}

		public static event Action
			OnGotBarcodeEvent;

		public static event Action
			OnGot2DBarcodeEvent;

		public static void Dispose()
		{
			if (_barcodeScanner != null)
				_barcodeScanner.Dispose();
		}

		/// <summary>
		/// Shows the ScanData dialog modally and decompresses its bytes into data objects; returns
		/// null when the dialog produced no bytes.
		/// </summary>
		public static wfDataObject[] GetData()
		{
			using (var scanDataDialog = new ScanData())
			{
				scanDataDialog.ShowDialog();
				if (scanDataDialog.Result.Length > 0)
				{
				    byte[] data = scanDataDialog.Result;
				    return wfExchange.DeCompressData(data);
				}
				return null;
			}
		}

		private static void _On2DBarcodeEvent()
		{
			// Copying the delegate first means an unsubscribe between the null check and the call
			// cannot leave a null to invoke.
			var handler = OnGot2DBarcodeEvent;
			if (handler != null)
				handler();
		}

		private static void _OnBarcodeEvent()
		{
			var handler = OnGotBarcodeEvent;
			if (handler != null)
				handler();
		}

		private static void _OnScannedData(object sender, ScannedDataEventArgs eventArgs)
		{
			// Single requires exactly one decoded item in the event; zero or several items throw.
			var barcodeData = eventArgs.Data.Single();
			_lastBarcode = barcodeData.Text;
			if (barcodeData.BarcodeType == BarcodeTypes.Pdf417)
			{
				_On2DBarcodeEvent();
			}
			else
			{
				// Non-PDF417 codes lose a leading "]C1" before subscribers see them, e.g.
				// "]C1012345" becomes "012345".
				if (_lastBarcode.StartsWith("]C1"))
					_lastBarcode = _lastBarcode.Remove(0, 3);
				_OnBarcodeEvent();
			}
		}

		private static readonly Func<string>
			FuncLastBarcode = () => wfScannerManagerNautizX3.LastBarcode;

		private static readonly Func<string>
			FuncLastData = () => wfScannerManagerNautizX3.LastData;
		/// <summary>
		/// Native scanner path: a hidden message window receives the decode message, pulls the type
		/// and text from SharpEx.dll into fixed buffers, caches them and fires the matching event.
		/// </summary>
		private abstract class wfScannerManagerNautizX3
		{
			#region scan
			[DllImport("SharpEx.dll", EntryPoint = "GetLastBarTypeStr", SetLastError = true)]
			//SharpEx.GetLastBarTypeStr
			static extern bool _GetLastBarTypeStr(char[] Buffer);

			[DllImport("SharpEx.dll", EntryPoint = "GetLastBarcode", SetLastError = true)]
			//SharpEx.GetLastBarcode
			static extern bool _GetLastBarcode(char[] Buffer);

			static string _LastBarType = null;

			public static string LastBarType
			{
				get { return _LastBarType; }
			}

			static string _LastBarcode = null;

			public static string LastBarcode
			{
				get { return _LastBarcode; }
			}

			static string _LastData = null;

			public static string LastData
			{
				get
				{
					return _LastData;
				}
			}
			public delegate void Got2DBarcodeEvent();
			public delegate void GotBarcodeEvent();

			public static event GotBarcodeEvent OnGotBarcodeEvent;

			public static event Got2DBarcodeEvent OnGot2DBarcodeEvent;
			#endregion
			private class myMessageWindow : MessageWindow
			{
				#region p/Invokes
				[DllImport("SharpEx.dll")]
				//SharpEx.SetOpMode
				static extern bool SetOpMode(int iOpMode);

				[DllImport("SharpEx.dll")]
				//SharpEx.SetMessageWindow
				static extern bool SetMessageWindow(IntPtr hWnd);
				#endregion

				#region msg constant
				private const int WM_USER = 0x400; 
				/// <summary>
				/// 0x400 + 0x3E8 gives 0x7E8 (2024), the only message WndProc acts on.
				/// </summary>
				private const int WM_BAR_DECODED_DATA = WM_USER + 0x3E8;

				#endregion

				public myMessageWindow()
				{
					// Registers this window's handle with the DLL so decode notifications are
					// posted to WndProc.
					SetOpMode(1);

					//adding the code for scanner initialization in the application
					SetMessageWindow(Hwnd);
				}

				protected override void WndProc(ref Microsoft.WindowsCE.Forms.Message m)
				{
					int intMsgID;

					intMsgID = m.Msg;

					switch (intMsgID)
					{
						case WM_BAR_DECODED_DATA:
							wfScannerManagerNautizX3.WM_BAR_DECODED_DATA();
							break;
					}
					// Every message, handled or not, still goes to the base handler.
					base.WndProc(ref m);
				}
			}

			static myMessageWindow scanMessageWindow;

			/// <summary>
			/// Each call creates a new window and registers its handle, replacing the one held in
			/// scanMessageWindow.
			/// </summary>
			public static void Init()
			{
				scanMessageWindow = new myMessageWindow();
			}


			public static void FireGot2DBarcodeEvent()
			{
				var handler = OnGot2DBarcodeEvent;
				if (handler != null)
				{
					handler();
				}
			}

			public static void FireGotBarcodeEvent()
			{
				var handler = OnGotBarcodeEvent;
				if (handler != null)
				{
					handler();
				}
			}


			static string GetLastBarType()
			{
				// The DLL fills a 128-char buffer whose unused tail stays NUL and is trimmed; a
				// failed call yields an empty string, never null.
				char[] RetStr = new char[128];

				if (_GetLastBarTypeStr(RetStr))
				{
					var str = new String(RetStr);

					return str.TrimEnd('\0');
				}

				return "";
			}

			static string GetLastBarcode()
			{
				char[] RetStr = new char[128];

				if (_GetLastBarcode(RetStr))
				{
					var str = new String(RetStr);

					return str.TrimEnd('\0');
				}

				return "";
			}

			static string GetLastBarcodeData()
			{
				// Same export as GetLastBarcode but with a 102400-char buffer (1024 * 100), used
				// for PDF417 payloads.
				char[] RetStr = new char[1024 * 100];

				if (_GetLastBarcode(RetStr))
				{
					var str = new String(RetStr);

					return str.TrimEnd('\0');
				}

				return "";
			}

			#region message handlers
			internal static void WM_BAR_DECODED_DATA()
			{
				SystemSounds.Beep.Play();
				
				_LastBarType = GetLastBarType();

				// The type match ignores case. PDF417 refreshes only _LastData and other types
				// refresh only _LastBarcode, so each cache keeps the last value of its own kind.
				switch (LastBarType.ToUpper())
				{
					case "PDF417":
						_LastData = GetLastBarcodeData();
						FireGot2DBarcodeEvent();
						break;
					default:
						_LastBarcode = GetLastBarcode();
						FireGotBarcodeEvent();
						break;
				}
			}
			#endregion

		}
	}
}
