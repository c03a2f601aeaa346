using DSkin.DirectUI;
using DSkin.Forms;
using MasterRoutine.Properties;
using MasterRoutine.SpaceRelation;
using Newtonsoft.Json;
using SmartNet;
using SmartNet.Machine;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Traceability;
using Traceability.DK;
using Traceability.Model;
using Traceability.Reference;
using static Traceability.DK.InterfaceDockingWelteno;

namespace MasterRoutine
{
	public partial class MainForm : DSkinForm
	{
		/// <summary>
		/// Called once per form. The handle check at the end makes MainForm_HandleCreated run
		/// exactly once: right away if the window already exists, otherwise when Windows creates
		/// it. UpdateTheme runs earlier and skips dark mode while there is no handle, so that
		/// handler applies it later.
		/// </summary>
		public void InitializeControls()
		{
			base.Icon = Program.Icon;
			Text = Program.AppSettings.MainFormName + " " + Program.VersionText;
			niTray.Icon = Icon;
			UpdateTheme();
			// Each combo box lists the descriptions of every member of its enum, in the enum's
			// declared order, so a selected index lines up with the enum's ordinal position.
			dComboBoxCheckType.DataSource = (from x in Enum.GetValues(typeof(ECheckDataType)).OfType<Enum>()
			select x.GetDescription()).ToArray();
			dComboBoxQueryType.DataSource = (from x in Enum.GetValues(typeof(ESelectDataType)).OfType<Enum>()
			select x.GetDescription()).ToArray();
			dComboBoxUpdateType.DataSource = (from x in Enum.GetValues(typeof(EUpdateDataType)).OfType<Enum>()
			select x.GetDescription()).ToArray();
			dComboBoxDeleteType.DataSource = (from x in Enum.GetValues(typeof(EDeleteDataType)).OfType<Enum>()
			select x.GetDescription()).ToArray();
			// The upload tab is removed rather than hidden, so it cannot appear in this session
			// unless the form is rebuilt.
			if (!Program.ParSettings.AutoUploadFlag)
			{
				dTabControlCameraData.TabPages.Remove(dTabPageUpload);
			}
			logsData = new ListBoxLogs(dListBoxLogs);
			// Log lines raised by RecordDebug are time-stamped to the millisecond here. The
			// IsDisposed check drops any message that arrives after the form has closed instead of
			// writing to a disposed list box.
			RecordDebug.DataDisplayEvent += delegate(string description, int level)
			{
				if (!base.IsDisposed)
				{
					logsData.AddSubItems(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), description, level);
				}
			};
			listData = new ListBoxLogs(dListBoxLoad);
			listGroup = new ListBoxGroup(dListBoxCounter);
			listResult = new ListBoxResult(dListBoxResult);
			// Each group is added before its sub-items, and each sub-item has a string key, an
			// initial counter value, a caption and a level.
			listGroup.AddChatGroup("关联计数信息", "open", 2, 2);
			listGroup.AddSubItems("Lv1_Counter", CounterInfo.Lv1_Counter, "盒码关联数量", 0);
			listGroup.AddSubItems("Lv2_Counter", CounterInfo.Lv2_Counter, "箱码关联数量", 0);
			listGroup.AddChatGroup("实时计数信息", "open", 3, 3);
			listGroup.AddSubItems("GoodCounter", CounterInfo.GoodsCounter, "物料计数", 0);
			listGroup.AddSubItems("Scanner_OKCounter", CounterInfo.Scan12Lv1_OKCounter, "成功计数", 1);
			listGroup.AddSubItems("Scanner_NGCounter", CounterInfo.Scan12Lv1_NGCounter, "失败计数", 2);
			listGroup.AddSubItems("Printer_Counter", CounterInfo.Printer_Counter, "箱码打印计数", 0);
			listGroup.AddSubItems("Lv2Lv1_Counter", CounterInfo.Lv2Lv1_Counter, "当前箱中数量", 0);
			// Every controller callback is wired here, before LoadingMethod opens the devices.
			// Events raised once the connection is up therefore already have a handler.
			Controller.OCR12Lv1DataArrivedEvent += Controller_OCR12Lv1DataArrivedEvent;
			Controller.OCR12Lv2DataArrivedEvent += Controller_OCR12Lv2DataArrivedEvent;
			Controller.OCR12Lv1DataCheckedEvent += Controller_OCR12Lv1DataCheckedEvent;
			Controller.Lv1Lv2CompleteFinishedEvent += Controller_Lv1Lv2CompleteFinishedEvent;
			Controller.InspectFinishedEvent += Controller_InspectFinishedEvent;
			Controller.RelatedDisplayEvent += Controller_RelatedDisplayEvent;
			Controller.MakeCodeDataEvent += Controller_MakeCodeDataEvent;
			Controller.ErrEvent += Controller_ErrEvent;
			if (IsHandleCreated)
			{
				MainForm_HandleCreated(Handle, new EventArgs());
			}
			else
			{
				HandleCreated += MainForm_HandleCreated;
			}
		}

		public void UpdateTheme()
		{
			// A missing or empty theme list is replaced with the presets and selection 0, so the
			// indexing below always has at least one entry.
			if (Program.AppSettings.Themes == null || Program.AppSettings.Themes.Count == 0)
			{
				Program.AppSettings.Themes = SmartTheme.GetPresets();
				Program.AppSettings.SelectedTheme = 0;
			}
			// An out-of-range selection falls back to the first theme; for example, with three
			// themes a SelectedTheme of 5 becomes 0.
			if (!Program.AppSettings.Themes.IsValidIndex(Program.AppSettings.SelectedTheme))
			{
				Program.AppSettings.SelectedTheme = 0;
			}
			SmartResources.Theme = Program.AppSettings.Themes[Program.AppSettings.SelectedTheme];
			SmartResources.UseCustomTheme = Program.AppSettings.UseCustomTheme;
			if (IsHandleCreated)
			{
				NativeMethods.UseImmersiveDarkMode(Handle, SmartResources.UseCustomTheme && SmartResources.Theme.IsDarkTheme);
			}
			// With the custom theme off, both context menus get a plain renderer and full opacity,
			// undoing anything a custom theme applied earlier.
			if (SmartResources.UseCustomTheme)
			{
				SmartResources.ApplyCustomThemeToContextMenuStrip(cmsTray);
				SmartResources.ApplyCustomThemeToContextMenuStrip(cmsMore);
			}
			else
			{
				cmsTray.Renderer = new ToolStripCustomRenderer();
				cmsTray.Opacity = 1.0;
				cmsMore.Renderer = new ToolStripCustomRenderer();
				cmsMore.Opacity = 1.0;
			}
		}

		public void UpdateControls()
		{
			// ReadyState is false while the window bounds are being restored and set to true only
			// at the end.
			ReadyState = false;
			niTray.Visible = Program.AppSettings.ShowTray;
			bool positionRestored = false;
			// A saved position is used only when remembered, non-empty and still overlapping the
			// screen bounds, so a window saved on a removed monitor is not restored off-screen.
			if (Program.AppSettings.RememberMainFormPosition && !Program.AppSettings.MainFormPosition.IsEmpty && CaptureHelpers.GetScreenBounds().IntersectsWith(new Rectangle(Program.AppSettings.MainFormPosition, Program.AppSettings.MainFormSize)))
			{
				base.StartPosition = FormStartPosition.Manual;
				base.Location = Program.AppSettings.MainFormPosition;
				positionRestored = true;
			}
			// When only the size is restored, the form is centred from the active screen's width
			// and height. For example, a 1920-wide screen and a 1000-wide form give x = 960 - 500
			// = 460.
			if (Program.AppSettings.RememberMainFormSize && !Program.AppSettings.MainFormSize.IsEmpty)
			{
				base.Size = Program.AppSettings.MainFormSize;
				if (!positionRestored)
				{
					base.StartPosition = FormStartPosition.Manual;
					Rectangle activeScreenBounds = CaptureHelpers.GetActiveScreenBounds();
					base.Location = new Point(activeScreenBounds.Width / 2 - base.Size.Width / 2, activeScreenBounds.Height / 2 - base.Size.Height / 2);
				}
			}
			TaskbarManager.Enabled = Program.AppSettings.TaskbarProgressEnabled;
			Helpers.GetAbsolutePath(Program.AppSettings.MainFormImagePath);
			ReadyState = true;
		}

		public void LoadingMethod()
		{
			RecordDebug.RecordLog("进入系统,系统版本为:" + base.ProductVersion);
			Program.ExternalProgram();
			// The first swatch is always the background image, followed by one plain swatch per
			// configured skin colour.
			dListBoxColorOptions.Items.Add(new DuiBaseControl
			{
				Width = 33,
				Height = 31,
				BackgroundImage = Resources.MainForm_BackgroundImage,
				Margin = new Padding(2)
			});
			foreach (Color skinBackColor in Program.AppSettings.SkinBackColors)
			{
				dListBoxColorOptions.Items.Add(new DuiBaseControl
				{
					Width = 33,
					Height = 31,
					BackColor = skinBackColor,
					Margin = new Padding(2)
				});
			}
			// The image, printer and template settings are pushed into Controller before
			// OpenConnect, so they are in place when the connection opens.
			Controller.FailImagePath = Program.ScreenshotsFolder;
			Controller.FailImageSaved = Program.ParSettings.FailPictureEnable;
			Controller.PrinterEnable = Program.ParSettings.Printer12Lv2Enable;
			Controller.PrinterName = Program.ParSettings.Printer12Lv2Name;
			Controller.PrinterMode = Path.Combine(Program.TemplateFolder, Program.ParSettings.Printer12Lv2Mode);
			// A failed open is reported three ways, by dialog, log and soft alarm, but loading
			// continues, so later steps run even without devices.
			DeviceReady = Controller.OpenConnect(Program.ParSettings.PmSBC, Program.ParSettings.PmScanner, Program.ParSettings.PmPLC);
			if (!DeviceReady)
			{
				MessageBoxTips.Show("打开设备失败:" + Controller.MessageInfo, "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				RecordDebug.RecordLog("打开设备失败:" + Controller.MessageInfo, 0);
				SoftAlarmMethod("打开设备失败，请检查！", 2);
			}
			// Scanner input comes from one of two sources, the dedicated ScannerNormal device when
			// PmSCA is enabled or otherwise Controller's own scanner event. Both feed the same
			// handler.
			if (Program.ParSettings.PmSCA.DeviceUseEnable)
			{
				ScannerState = ScannerNormal.OpenConnect(Program.ParSettings.PmSCA);
				ScannerNormal.ScannerDataEvent += ScannerNormal_ScannerDataEvent;
			}
			else
			{
				Controller.ScannerDataEvent += ScannerNormal_ScannerDataEvent;
			}
			// ScannerState is assigned only in the enabled branch, so this error path is reached
			// only for a dedicated scanner that failed to open.
			if (Program.ParSettings.PmSCA.DeviceUseEnable && !ScannerState)
			{
				MessageBoxTips.Show(ScannerNormal.Message, "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				RecordDebug.RecordLog(ScannerNormal.Message, 0);
				SoftAlarmMethod(ScannerNormal.Message, 2);
			}
			InitialData.InitialSQLite(Program.DataFilePath);
			// Each download handler is attached before Initialization is called, so it is in place
			// by the time the manager initialises.
			WorkTeamManager.DownLoadDataEvent += WorkTeamManager_DownLoadDataEvent;
			WorkTeamManager.Initialization(init_table: false, only_clear: false, create_entity: false);
			ProductManager.DownLoadDataEvent += ProductManager_DownLoadDataEvent;
			ProductManager.Initialization(init_table: false, only_clear: false, create_entity: false);
			// All four repeat checkers get the same three record limits and are opened. The
			// existence checker is opened without limits.
			checkRepeat1.SetRecords(Program.ParSettings.CheckLinRecords, Program.ParSettings.CheckMinRecords, Program.ParSettings.CheckMaxRecords);
			checkRepeat1.Open();
			checkRepeat2.SetRecords(Program.ParSettings.CheckLinRecords, Program.ParSettings.CheckMinRecords, Program.ParSettings.CheckMaxRecords);
			checkRepeat2.Open();
			checkRepeat3.SetRecords(Program.ParSettings.CheckLinRecords, Program.ParSettings.CheckMinRecords, Program.ParSettings.CheckMaxRecords);
			checkRepeat3.Open();
			checkRepeat4.SetRecords(Program.ParSettings.CheckLinRecords, Program.ParSettings.CheckMinRecords, Program.ParSettings.CheckMaxRecords);
			checkRepeat4.Open();
			checkExisted.Open();
			// StartThread runs last, after devices, local data and checkers are ready.
			StartThread();
		}

		private void WorkTeamManager_DownLoadDataEvent(out List<WorkTeamInfo> list)
		{
			// The list starts empty, so a null or empty download yields no teams rather than a
			// null list. The info text returned by the service is not used.
			list = new List<WorkTeamInfo>();
			string info;
			BaseInfoVo[] teams = InterfaceDockingWelteno.DownloadTeams(Program.ParSettings.WebserviceUrl, "", out info);
			if (teams != null && teams.Length != 0)
			{
				foreach (BaseInfoVo baseInfoVo in teams)
				{
					list.Add(new WorkTeamInfo
					{
						Id = baseInfoVo.code,
						Name = baseInfoVo.name,
						Duration = "",
						Member = "",
						Remarks = ""
					});
				}
			}
		}

		private void ProductManager_DownLoadDataEvent(string content, out List<ProductInfo> list)
		{
			list = new List<ProductInfo>();
			string info;
			ProductVo[] products = InterfaceDockingWelteno.DownloadProducts(Program.ParSettings.WebserviceUrl, "", out info);
			if (products != null && products.Length != 0)
			{
				foreach (ProductVo productVo in products)
				{
					// Only products whose product_des equals the configured factory name are kept.
					// Each kept product costs one more service call to fetch its relations.
					if (productVo.product_des == Program.ParSettings.FactoryName)
					{
						ProductRelationVo[] relations = InterfaceDockingWelteno.DownloadProductRelations(Program.ParSettings.WebserviceUrl, productVo.code, out info);
						// The ratio is built from the first relation only. A child_quantity of 12
						// gives "12:1"; a product without relations gets an empty ratio.
						string relationPackages = relations != null && relations.Length != 0 ? $"{relations[0].child_quantity}:1" : "";
						list.Add(new ProductInfo
						{
							Id = productVo.code,
							Name = productVo.name,
							RelationPackages = relationPackages,
							PackageSize = "",
							Description = productVo.serial_number
						});
					}
				}
			}
		}

		public void DisposeMethod()
		{
			// StopThread runs before the try block, so the worker threads are stopped even if
			// closing a device throws.
			StopThread();
			try
			{
				Controller.CloseConnect();
				checkRepeat1.Close();
				checkRepeat2.Close();
				checkRepeat3.Close();
				checkRepeat4.Close();
				checkExisted.Close();
				// ScannerNormal is closed only if it opened successfully. A failure while closing
				// any device is logged, and Application.Exit still runs.
				if (ScannerState)
				{
					ScannerNormal.CloseConnect();
				}
			}
			catch (Exception ex)
			{
				DebugHelper.WriteException("Position " + MethodBase.GetCurrentMethod().ReflectedType.FullName + "." + new StackTrace().GetFrame(0).GetMethod().Name + "  " + ex.ToString(), ex.GetType().ToString());
			}
			RecordDebug.RecordLog("退出系统,系统版本为:" + base.ProductVersion, 0);
			Application.Exit();
		}

		private void MainForm_HandleCreated(object sender, EventArgs e)
		{
			NativeMethods.UseImmersiveDarkMode(Handle, SmartResources.UseCustomTheme && SmartResources.Theme.IsDarkTheme);
			UpdateControls();
			DebugHelper.WriteLine("Startup time: {0} ms", Program.StartTimer.ElapsedMilliseconds);
		}

		private void ScannerNormal_ScannerDataEvent(string data)
		{
			// The code is normalised by removing the level-1 URL, keeping the last segment after
			// the level-1 split character, then doing the same for level 2. For example, "A/B/C"
			// split on '/' becomes "C".
			if (Program.ParSettings.Lv1ReplaceURL.Length > 0)
			{
				data = data.Replace(Program.ParSettings.Lv1ReplaceURL, "");
			}
			if (!Program.ParSettings.Lv1SplitChar.Equals(null))
			{
				string[] parts = data.Split(Program.ParSettings.Lv1SplitChar);
				data = parts[parts.Length - 1];
			}
			if (Program.ParSettings.Lv2ReplaceURL.Length > 0)
			{
				data = data.Replace(Program.ParSettings.Lv2ReplaceURL, "");
			}
			if (!Program.ParSettings.Lv2SplitChar.Equals(null))
			{
				string[] parts = data.Split(Program.ParSettings.Lv2SplitChar);
				data = parts[parts.Length - 1];
			}
			// The cleaned code is re-raised through the form's own event; with no subscriber it is
			// dropped.
			ScannerDataEvent?.Invoke(data);
		}

		private void Controller_ErrEvent(string info)
		{
			RecordDebug.RecordLog(info);
		}

		private void Controller_Lv1Lv2CompleteFinishedEvent(OrderModel orderInfo, string[] subCode, string parentCode, bool GroupBy, string BoxIndexInGroup)
		{
			// Each child code gets its own relation row to the same parent code, and the parent is
			// normalised the same way as in the scanner handler.
			for (int i = 0; i < subCode.Length; i++)
			{
				string lv1Code = subCode[i];
				if (Program.ParSettings.Lv1ReplaceURL.Length > 0)
				{
					lv1Code = lv1Code.Replace(Program.ParSettings.Lv1ReplaceURL, "");
				}
				if (!Program.ParSettings.Lv1SplitChar.Equals(null))
				{
					string[] parts = lv1Code.Split(Program.ParSettings.Lv1SplitChar);
					lv1Code = parts[parts.Length - 1];
				}
				if (Program.ParSettings.Lv2ReplaceURL.Length > 0)
				{
					parentCode = parentCode.Replace(Program.ParSettings.Lv2ReplaceURL, "");
				}
				if (!Program.ParSettings.Lv2SplitChar.Equals(null))
				{
					string[] parts = parentCode.Split(Program.ParSettings.Lv2SplitChar);
					parentCode = parts[parts.Length - 1];
				}
				SC_Lv1Lv2Table relation = new SC_Lv1Lv2Table
				{
					OrderSN = orderInfo.OrderSN,
					OrderNo = orderInfo.OrderNo,
					BatchNo = orderInfo.BatchNo,
					CodeDate = DateTime.Now,
					ProduceDate = orderInfo.ProduceDate,
					ExpiredDate = orderInfo.ExpiredDate,
					Lv1Code = lv1Code,
					Lv2Code = parentCode,
					ProductCode = orderInfo.PRODUCT_ID,
					HandleState = false,
					UpLoadState = false,
					OtherAttribute = BoxIndexInGroup
				};
				// The list is locked because other code that locks the same list can read it while
				// device callbacks add to it.
				lock (listLv1Lv2Code)
				{
					listLv1Lv2Code.Add(relation);
				}
				// The first column combines the box position and the 1-based child index; box "3"
				// and the fifth child show as "3-5".
				string[] datas = new string[4]
				{
					$"{BoxIndexInGroup}-{i + 1}",
					relation.Lv1Code,
					relation.Lv2Code,
					relation.CodeDate.ToString()
				};
				Color foreColor;
				if (GroupBy)
				{
					foreColor = Color.Black;
				}
				else
				{
					foreColor = Color.Blue;
				}
				dGridListLv1Lv2Data.InvokeData(datas, foreColor);
				// With level-1 checking on, the child code is recorded in checkRepeat1 and the
				// parent code in checkRepeat2 without saving. Later arrivals are then compared
				// against them.
				if (Program.ParSettings.Lv1CheckEnable)
				{
					string info = "";
					checkRepeat1.InsertCode(relation.Lv1Code, limit: false, save: false, relation.Lv1Code.Length, out info);
					checkRepeat2.InsertCode(relation.Lv2Code, limit: false, save: false, relation.Lv2Code.Length, out info);
				}
			}
		}

		private void Controller_MakeCodeDataEvent(int level, int index, out string code)
		{
			// The box code comes from the line code and the running index; index is also passed on
			// as the printed serial text.
			code = ConventionCode.GetLevelPureCode2(Program.ParSettings.LineCode, index, 20);
			// Missing printer variables are filled with presets and stored back into the settings,
			// so later calls reuse them.
			if (Program.ParSettings.PrinterVariables == null)
			{
				Program.ParSettings.PrinterVariables = PrinterDataHelper.GetPresets();
			}
			Dictionary<string, string> printDatas = PrinterDataHelper.GetPrintDatas(Program.ParSettings.PrinterVariables, Program.ParSettings.OrderInfo, code, index.ToString());
			Controller.PrintLevelCodeData(printDatas, 1);
			string[] datas = new string[4]
			{
				index.ToString(),
				code,
				"OK",
				DateTime.Now.ToString()
			};
			dGridListLv2Data.InvokeData(datas, Color.Black);
			RecordDebug.RecordLog("打印箱码:" + code);
			if (Program.ParSettings.UseCustomTipsSound)
			{
				SoundManager.PlaySoundAsync("打印箱码");
			}
		}

		private void Controller_RelatedDisplayEvent(int index, string code)
		{
			if (Program.ParSettings.Lv1ReplaceURL.Length > 0)
			{
				code = code.Replace(Program.ParSettings.Lv1ReplaceURL, "");
			}
			if (!Program.ParSettings.Lv1SplitChar.Equals(null))
			{
				string[] parts = code.Split(Program.ParSettings.Lv1SplitChar);
				code = parts[parts.Length - 1];
			}
			string[] datas = new string[3]
			{
				index.ToString(),
				code,
				DateTime.Now.ToString()
			};
			// Index 1 marks the start of a new sequence. The display grid is cleared synchronously
			// on the UI thread before the first row is added, so rows from the previous sequence
			// do not remain.
			if (index == 1)
			{
				Invoke((Action)delegate
				{
					dGridListDisplay.Rows.Clear();
				});
			}
			dGridListDisplay.InvokeData(datas, Color.Black);
		}

		private void Controller_InspectFinishedEvent(int index, string data, bool ok, string info)
		{
			if (Program.ParSettings.Lv1ReplaceURL.Length > 0)
			{
				data = data.Replace(Program.ParSettings.Lv1ReplaceURL, "");
			}
			if (!Program.ParSettings.Lv1SplitChar.Equals(null))
			{
				string[] parts = data.Split(Program.ParSettings.Lv1SplitChar);
				data = parts[parts.Length - 1];
			}
			// The third column is filled below with "OK" or the failure reason. Failures are shown
			// in red and logged at level 2, successes at level 1.
			string[] datas = new string[4]
			{
				index.ToString(),
				data,
				null,
				DateTime.Now.ToString()
			};
			Color foreColor;
			if (ok)
			{
				datas[2] = "OK";
				foreColor = Color.Black;
				RecordDebug.RecordLog("采集成功:" + data, 1);
			}
			else
			{
				datas[2] = info;
				foreColor = Color.Red;
				RecordDebug.RecordLog("采集失败:" + data + "-" + info, 2);
			}
			dGridListLv1Data.InvokeData(datas, foreColor);
		}

		private void Controller_OCR12Lv1DataCheckedEvent(string[] datas, OrderModel order, out bool ok, out string info)
		{
			ok = true;
			info = "";
			// Cloud verification runs only when enabled, connected and given codes. Otherwise the
			// batch is accepted with ok true and empty info.
			if (Program.ParSettings.CheckCloudFlag && Connected && datas != null && datas.Length != 0)
			{
				List<UploadQrCodeCmd> list = new List<UploadQrCodeCmd>();
				for (int i = 0; i < datas.Length; i++)
				{
					string lv1Code = datas[i];
					if (Program.ParSettings.Lv1ReplaceURL.Length > 0)
					{
						lv1Code = lv1Code.Replace(Program.ParSettings.Lv1ReplaceURL, "");
					}
					if (!Program.ParSettings.Lv1SplitChar.Equals(null))
					{
						string[] parts = lv1Code.Split(Program.ParSettings.Lv1SplitChar);
						lv1Code = parts[parts.Length - 1];
					}
					list.Add(new UploadQrCodeCmd
					{
						orderno = order.OrderNo,
						batchno = order.BatchNo,
						product_code = order.PRODUCT_ID,
						qrcode = lv1Code,
						packing_unit_levle = 1,
						child_relation = 1,
						parent_qrcode = "",
						create_user = "",
						produce_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
					});
					// The whole batch is sent in a single Verifyqrcode call once the last code has
					// been added, so the result covers every code in datas.
					if (i + 1 == datas.Length)
					{
						object code = null;
						ok = InterfaceDockingWelteno.Verifyqrcode(Program.ParSettings.WebserviceUrl, list.ToArray(), out code, out info);
						if (ok)
						{
							RecordDebug.RecordLog("盒码数据验证平台无重复..");
							list.Clear();
							continue;
						}
						RecordDebug.RecordLog("盒码数据验证平台有重复,原因为：" + info);
						list.Clear();
						// On rejection the temporary entries in checkRepeat1 are cleared. A null
						// code payload means the service gave no duplicate list, so only the
						// display grid is cleared.
						checkRepeat1.TempClear();
						if (code == null)
						{
							DebugHelper.WriteLine(info);
							Invoke((Action)delegate
							{
								dGridListDisplay.Rows.Clear();
							});
							continue;
						}
						DistinctQrCodeVo[] duplicates = JsonConvert.DeserializeObject<DistinctQrCodeVo[]>(code.ToString());
						if (duplicates != null && duplicates.Length != 0)
						{
							StringBuilder sbMessage = new StringBuilder();
							sbMessage.AppendLine("当前箱中存在与服务器上重复的箱码数据：");
							// distinctCodes collects the distinct codes but nothing reads it. The
							// message lists every entry, including repeats.
							List<string> distinctCodes = new List<string>();
							foreach (DistinctQrCodeVo distinctQrCodeVo in duplicates)
							{
								if (!distinctCodes.Contains(distinctQrCodeVo.qrcode))
								{
									distinctCodes.Add(distinctQrCodeVo.qrcode);
								}
								sbMessage.AppendLine(distinctQrCodeVo.qrcode);
								string info2 = "";
								// Each duplicate reported by the service is added to checkExisted.
								// Later scans of that code are then rejected locally in the
								// level-1 arrival handler.
								checkExisted.InsertCode(distinctQrCodeVo.qrcode, limit: false, save: false, distinctQrCodeVo.qrcode.Length, out info2);
								RecordDebug.RecordLog("盒码验证平台出现重复,盒码为：" + distinctQrCodeVo.qrcode);
							}
							Invoke((Action)delegate
							{
								dGridListDisplay.Rows.Clear();
								MessageBoxTips.Show(sbMessage.ToString(), "警告", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							});
						}
					}
				}
			}
		}

		private void Controller_OCR12Lv2DataArrivedEvent(int index, string data, bool group, out bool ok, out string info)
		{
			// Level-2 data is always accepted with empty info.
			ok = true;
			info = "";
		}

		private void Controller_OCR12Lv1DataArrivedEvent(string data, out bool ok, out string info)
		{
			DebugHelper.WriteLine("收到盒码数据{0}", data);
			ok = true;
			info = "";
			// The checks run in a fixed order, and each one runs only while ok is still true. The
			// first failure's message is the one returned.
			if (ok && data.Contains("CAMERA#"))
			{
				ok = false;
				info = "一级码解析失败.";
			}
			if (ok && data.Trim().Length == 0)
			{
				ok = false;
				info = "一级码解析失败.";
			}
			// One specific hard-coded code value is rejected outright with its own message.
			if (ok && data == "http://weixin.qq.com/r/ExampleAccountQrCode0001")
			{
				ok = false;
				info = "扫描的条码为公众号二维码";
			}
			if (ok)
			{
				// Unlike the other handlers, a configured replace URL is required here: a code
				// without it is rejected. The split character is applied only when no replace URL
				// is set.
				if (Program.ParSettings.Lv1ReplaceURL.Length > 0)
				{
					if (data.Contains(Program.ParSettings.Lv1ReplaceURL))
					{
						data = data.Replace(Program.ParSettings.Lv1ReplaceURL, "");
					}
					else
					{
						ok = false;
						info = "扫描的条码不是网址二维码";
					}
				}
				else if (!Program.ParSettings.Lv1SplitChar.Equals(null))
				{
					string[] parts = data.Split(Program.ParSettings.Lv1SplitChar);
					data = parts[parts.Length - 1];
				}
			}
			// A length other than Lv1CodeLength is still accepted at exactly 24 characters if the
			// first four match the order's OtherAttribute. For example, with a length of 20, a
			// 24-character code starting with OtherAttribute passes.
			if (ok && data.Length != Program.ParSettings.Lv1CodeLength)
			{
				if (data.Length == 24)
				{
					if (data.Substring(0, 4) != Controller.OrderInfo.OtherAttribute)
					{
						ok = false;
						info = "核对条码产品信息有误，正确的是" + Controller.OrderInfo.OtherAttribute;
					}
				}
				else
				{
					ok = false;
					info = "条码长度不对，长度应是" + Program.ParSettings.Lv1CodeLength;
				}
			}
			// For products listed in LevelProducts the code must pass checkBuffer. On failure its
			// message is replaced with a fixed one.
			if (ok && Program.ParSettings.LevelProducts.Contains(OrderManager.OrderInfo.PRODUCT_ID))
			{
				ok = checkBuffer.Checking(data, out info);
				if (!ok)
				{
					info = "扫描的条码不属于此产品！";
				}
			}
			// Here a true result from checkExisted rejects the code, because it marks a code
			// already reported by the cloud. Below, checkRepeat1's result is taken directly as ok.
			if (ok && Program.ParSettings.Lv1CheckEnable && checkExisted.VerifyCode(data, limit: false, save: false, cloud: false, data.Length, out info))
			{
				ok = false;
				info = "此盒码已存在云服务器上！";
			}
			if (ok && Program.ParSettings.Lv1CheckEnable)
			{
				ok = checkRepeat1.VerifyCode(data, limit: false, save: false, cloud: false, data.Length, out info);
			}
		}
	}
}
