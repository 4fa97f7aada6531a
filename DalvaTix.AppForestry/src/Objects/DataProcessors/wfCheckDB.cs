/*
 * Checks the local database from a worker thread and then rebuilds the label history table,
 * showing progress on a small form. Activating the form starts the thread once. DoIt first
 * validates every registered table, then deletes all wfLabelHistory rows and writes new ones from
 * the label lines of unmarked, closed accept, move, move-out, sale and inventory documents and of
 * unmarked specifications. Every screen update goes through Invoke with one of three delegates, so
 * the worker never touches controls directly.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using OpenNETCF.ORM;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.DataObjects.Documents;
using DalvaTix.AppForestry.Objects.Enumerations;
using DalvaTix.AppForestry.Systems;

namespace DalvaTix.AppForestry.Objects.DataProcessors
{
	/// <summary>
	/// Form with a heading label, a read-only log box and a progress bar; it closes itself once the
	/// rebuild finishes.
	/// </summary>
	public class wfCheckDB : Form
	{
		private const string CheckTableMessage = "Перевiрка таблиць\n";
		private const string CheckDocsMessage = "\nПеревiрка документiв\n";
		private const string WfAcceptMessage = "Приймання";
		private const string WfMoveMessage = "Перемiщення";
		private const string WfMoveOutMessage = "Вивезення";
		private const string WfSaleMessage = "Реалiзацiя";
		private const string WfInventMessage = "Iнвентаризацiя";
		private const string WfSpecMessage = "Специфiкацiї";
		/// <summary>
		/// Worker thread that runs DoIt; it is created in the constructor but started only from the
		/// Activated handler.
		/// </summary>
		private readonly Thread thr;
		private readonly SetProgress progressDelegate;
		private readonly AddText textDelegate;
		private readonly CloseMe closeDelegate;
		/// <summary>
		/// Set on the first activation so that later Activated events, for example after switching
		/// windows, do not start the thread a second time.
		/// </summary>
		private bool started;
		private IContainer components;
		private Resco.UIElements.Controls.UIElementPanelControl uiElementPanelControl1;
		private Resco.UIElements.UILabel uiLabel1;
		private Resco.UIElements.UITextBox uiTextBox1;
		private Resco.UIElements.UIProgressBar uiProgressBar1;

		#region Dispose

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Метод поддержки для работы конструктора форм - не изменяйте
		/// содержимое данного метода при помощи редактора кода.
		/// </summary>
		private void InitializeComponent()
		{
			this.uiElementPanelControl1 = new Resco.UIElements.Controls.UIElementPanelControl();
			this.uiLabel1 = new Resco.UIElements.UILabel();
			this.uiTextBox1 = new Resco.UIElements.UITextBox();
			this.uiProgressBar1 = new Resco.UIElements.UIProgressBar();
			this.uiElementPanelControl1.SuspendElementLayout();
			this.SuspendLayout();
			//
			// uiElementPanelControl1
			//
			this.uiElementPanelControl1.Children.Add(this.uiLabel1);
			this.uiElementPanelControl1.Children.Add(this.uiTextBox1);
			this.uiElementPanelControl1.Children.Add(this.uiProgressBar1);
			this.uiElementPanelControl1.Name = "uiElementPanelControl1";
			this.uiElementPanelControl1.Size = new Size(240, 294);
			//
			// uiLabel1
			//
			this.uiLabel1.AutoSize = false;
			this.uiLabel1.BackColor = Color.Black;
			this.uiLabel1.Font = new Font("Tahoma", 12F, FontStyle.Bold);
			this.uiLabel1.ForeColor = Color.White;
			this.uiLabel1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 240, 20);
			this.uiLabel1.Name = "uiLabel1";
			this.uiLabel1.Text = "Перевiрка бази даних";
			this.uiLabel1.TextAlignment = Resco.Drawing.Alignment.Left;
			//
			// uiTextBox1
			//
			this.uiTextBox1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 0, 50, 0, 0, 240, 244);
			this.uiTextBox1.Multiline = true;
			this.uiTextBox1.Name = "uiTextBox1";
			this.uiTextBox1.ReadOnly = true;
			this.uiTextBox1.TabIndex = 1;
			//
			// uiProgressBar1
			//
			this.uiProgressBar1.BackColor = Color.White;
			this.uiProgressBar1.Font = new Font("Tahoma", 14F, FontStyle.Bold);
			this.uiProgressBar1.ForeColor = Color.DarkGray;
			this.uiProgressBar1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 244, 240, 30);
			this.uiProgressBar1.Name = "uiProgressBar1";
			this.uiProgressBar1.ProgressFill.BackColor = Color.Black;
			this.uiProgressBar1.TabIndex = 2;
			this.uiProgressBar1.TextFormat = "{0:P0}";
			this.uiProgressBar1.Value = 50;
			//
			// wfCheckDB
			//
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new Size(240, 294);
			this.Controls.Add(this.uiElementPanelControl1);
			this.Name = "wfRestoreDB";
			this.Activated += new EventHandler(this.wfCheckDB_Activated);
			this.uiElementPanelControl1.ResumeElementLayout(false);
			this.ResumeLayout(false);
		}
		#endregion


		/// <summary>
		/// Обновление методом вызова из родительского потока
		/// </summary>
		private void SetProgressMethod(int progress)
		{
			// Runs on the UI thread through progressDelegate; DoEvents lets the form repaint while
			// the worker keeps calling Invoke.
			uiProgressBar1.Value = progress;
			Application.DoEvents();
		}

		/// <summary>
		/// Добавление текста на TextBox методом вызова из родительского потока
		/// </summary>
		private void AddTextMethod(string text)
		{
			// Each entry gets a time stamp and a line break, and the caret is moved to the end so
			// the box scrolls to the newest line.
			uiTextBox1.Text += DateTime.Now.ToString("HH:mm:ss") + ' ' + text + '\n';
			uiTextBox1.SelectionStart = uiTextBox1.Text.Length;
			uiTextBox1.ScrollToCaret();
			Application.DoEvents();
		}

		public wfCheckDB()
		{
			components = null;
			// The delegates are bound to this instance's methods here so that DoIt can pass them
			// to Invoke from the worker thread.
			progressDelegate = SetProgressMethod;
			textDelegate = AddTextMethod;
			closeDelegate = Close;
			thr = new Thread(DoIt);
			InitializeComponent();
			// The designer sets the bar to 50, so it is reset to 0 before the form is shown.
			uiProgressBar1.Value = 0;
		}

		private void DoIt()
		{
			Invoke(textDelegate, CheckTableMessage);
			// One connection is used for validating every table and is released after the loop.
			var conn = wfSqlManager.DataStore.GetConnection(true);
			var allTables = wfSqlManager.DataStore.Entities.Count;
			var cnt = 0;
			foreach(var entity in wfSqlManager.DataStore.Entities)
			{
				Invoke(textDelegate, entity.EntityName);
				wfSqlManager.DataStore.ValidateTable(conn, entity);
				cnt++;
				// Percent done in integer arithmetic; for example, after 3 of 8 tables it is 100 *
				// 3 / 8 = 37.
				Invoke(progressDelegate, 100 * cnt / allTables);
			}
			wfSqlManager.DataStore.DoneWithConnection(conn, true);

			// после перепроверки документов пользователю необходимо перепринять все
			// документы, по которым обнаружатся изменения в таблицах заголовков
			Invoke(textDelegate, CheckDocsMessage);
			// The bar restarts from zero for the second pass, which uses its own total.
			Invoke(progressDelegate, 0);

			// для наглядности и дополнительной проверки, произведем поиск документов в wfLabelHsitory
			wfSqlManager.DataStore.Delete<wfLabelHistory>();

			//ищем документы по матрице экземпляров
			FilterCondition[] filterCondition = {new FilterCondition("marked", false)};
			// History comes only from documents that are unmarked and closed; specifications below
			// use only the unmarked condition.
			FilterCondition[] filterConditionForHistory = {new FilterCondition("marked", false), new FilterCondition("closed", true)};
			// The total counts document headers, not label lines, because cnt grows once per
			// document in each loop below.
			allTables = wfSqlManager.DataStore.Count<wfAccept>(filterConditionForHistory)
									 + wfSqlManager.DataStore.Count<wfMove>(filterConditionForHistory)
									 + wfSqlManager.DataStore.Count<wfMoveOut>(filterConditionForHistory)
									 + wfSqlManager.DataStore.Count<wfSale>(filterConditionForHistory)
									 + wfSqlManager.DataStore.Count<wfInvent>(filterConditionForHistory)
						+wfSqlManager.DataStore.Count<wfSpecification>(filterCondition); //нам еще нужно и по спецификациям
			// cnt runs across all six loops, so the bar moves once from 0 to 100 over the whole
			// document pass.
			cnt = 0;

			//приемка
			Invoke(textDelegate, WfAcceptMessage);
			// Header rows from the filtered select are reloaded one by one by id, and the label
			// lines are read from the reloaded document.
			foreach(var h in wfSqlManager.DataStore.Select<wfAccept>(filterConditionForHistory, false).Select(head => wfSqlManager.DataStore.Select<wfAccept>(head.id)))
			{
				foreach(var n in h.nomenclature)
				{
					wfSqlManager.DataStore.Insert(new wfLabelHistory
												  {
													  docnum = h.docnum,
													  doctype = "wfAccept",
													  parent_id = n.number,
													  reg_datetime = h.docdate,
													  spec_num = "",
													  status = n.status,
													  store_id = h.store_id
												  });
				}
				// Counted even when the document has no lines, so the count stays in step with the
				// total.
				cnt++;
				Invoke(progressDelegate, 100 * cnt / allTables); //добавим прогрессбар
			}

			//перемещение
			Invoke(textDelegate, WfMoveMessage);
			// Same as the accept loop, but the history row takes the destination store of the
			// move.
			foreach(var h in wfSqlManager.DataStore.Select<wfMove>(filterConditionForHistory, false).Select(head => wfSqlManager.DataStore.Select<wfMove>(head.id)))
			{
				foreach(var n in h.nomenclature)
				{
					wfSqlManager.DataStore.Insert(new wfLabelHistory
												  {
													  docnum = h.docnum,
													  doctype = "wfMove",
													  parent_id = n.number,
													  reg_datetime = h.docdate,
													  spec_num = "",
													  status = n.status,
													  store_id = h.destination_store_id
												  });
				}
				cnt++;
				Invoke(progressDelegate, 100 * cnt / allTables);
			}

			//вывоз
			Invoke(textDelegate, WfMoveOutMessage);
			// Here the store comes from destination_id, a different field from the one used for
			// moves.
			foreach(var h in wfSqlManager.DataStore.Select<wfMoveOut>(filterConditionForHistory, false).Select(head => wfSqlManager.DataStore.Select<wfMoveOut>(head.id)))
			{
				foreach(var n in h.nomenclature)
				{
					wfSqlManager.DataStore.Insert(new wfLabelHistory
												  {
													  docnum = h.docnum,
													  doctype = "wfMoveOut",
													  parent_id = n.number,
													  reg_datetime = h.docdate,
													  spec_num = "",
													  status = n.status,
													  store_id = h.destination_id
												  });
				}
				cnt++;
				Invoke(progressDelegate, 100 * cnt / allTables); //добавим прогрессбар
			}

			//реализация
			Invoke(textDelegate, WfSaleMessage);
			// Sale lines are always written with status Sale instead of the line's own status.
			foreach(var h in wfSqlManager.DataStore.Select<wfSale>(filterConditionForHistory, false).Select(head => wfSqlManager.DataStore.Select<wfSale>(head.id)))
			{
				foreach(var n in h.nomenclature)
				{
					wfSqlManager.DataStore.Insert(new wfLabelHistory
												  {
													  docnum = h.docnum,
													  doctype = "wfSale",
													  parent_id = n.number,
													  reg_datetime = h.docdate,
													  spec_num = "",
													  status = wfProductionStatus.Sale,
													  store_id = h.store_id
												  });
				}
				cnt++;
				Invoke(progressDelegate, 100 * cnt / allTables); //добавим прогрессбар
			}

			//инвентаризация
			Invoke(textDelegate, WfInventMessage);
			// Inventory lines are always written with status Standart.
			foreach(var h in wfSqlManager.DataStore.Select<wfInvent>(filterConditionForHistory, false).Select(head => wfSqlManager.DataStore.Select<wfInvent>(head.id)))
			{
				foreach(var n in h.nomenclature)
				{
					wfSqlManager.DataStore.Insert(new wfLabelHistory
												  {
													  docnum = h.docnum,
													  doctype = "wfInvent",
													  parent_id = n.number,
													  reg_datetime = h.docdate,
													  spec_num = "",
													  status = wfProductionStatus.Standart,
													  store_id = h.store_id
												  });
				}
				cnt++;
				Invoke(progressDelegate, 100 * cnt / allTables); //добавим прогрессбар
			}

			//сpецификации
			Invoke(textDelegate, WfSpecMessage);
			// Specifications are loaded as an array and each one is reloaded by id to get its
			// label list.
			var decuments = wfSqlManager.DataStore.Select<wfSpecification>(filterCondition, false);
			for(var i = 0; i < decuments.Length; i++)
			{
				var s = decuments[i];
				var doc = wfSqlManager.DataStore.Select<wfSpecification>(s.id);
				// The condition depends only on the specification's base document, so either all
				// of its labels are written or none: they are written only when wfDocument.GetDoc
				// finds no base document. The row records the base document's type and number,
				// with the specification number in spec_num.
				foreach(var sl in doc.specification_labels.Where(sl => wfDocument.GetDoc(doc.base_doc_type, doc.base_doc_num, false) == null)) //только по которым
				{
					//сначала добавляем информацию о базовом, потом о спецификации
					wfSqlManager.DataStore.Insert(new wfLabelHistory
												  {
													  docnum = doc.base_doc_num,
													  doctype = doc.base_doc_type,
													  parent_id = sl.label_id,
													  reg_datetime = doc.docdate,
													  spec_num = doc.docnum,
													  status = sl.status,
													  store_id = doc.store_id
												  });
				}
				// Counted for every specification, including those whose labels were skipped.
				cnt++;
				Invoke(progressDelegate, 100 * cnt / allTables);
			}
			// Closes the form on the UI thread after the last document.
			Invoke(closeDelegate);
		}

		private void wfCheckDB_Activated(object sender, EventArgs e)
		{
			// Guards against starting the same Thread object twice.
			if(started)
			{
				return;
			}
			started = true;
			thr.Start();
		}

		#region Delegates

		/// <summary>
		/// Delegate types used with Invoke to run updates on the UI thread.
		/// </summary>
		private delegate void SetProgress(int progress);

		private delegate void AddText(string text);

		private delegate void CloseMe();

		#endregion
	}
}
