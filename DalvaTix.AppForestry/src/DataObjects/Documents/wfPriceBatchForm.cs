/*
 * Builds a dialog for pricing one sale line's batch items by diameter group. The constructor
 * groups the line's batch items into BatchPrice rows and seeds prices from existing item prices.
 * It then adds a label, label and price box to the grid for each row, with the box bound to that
 * row's Price. The OK button checks that every Price parses to a positive decimal before closing,
 * so the caller can read Result after an OK result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DalvaTix.AppForestry.Systems;
using System.Linq;
using Resco.UIElements;
using Resco.Controls.MessageBox;
using DalvaTix.AppForestry.wfResco;
using DalvaTix.AppForestry.DataObjects.Catalogs;

namespace DalvaTix.AppForestry.DataObjects.Documents;

public partial class wfPriceBatchForm : wfBaseForm
{
	/// <summary>
	/// One priced row per diameter group; Price is held as text so it can be bound directly to a
	/// price box.
	/// </summary>
	public class BatchPrice
	{
		public string DiameterGroup { get; set; }

		public int DiameterGroupID { get; set; }

		public int Quantity { get; set; }

		public string Price { get; set; }

		public decimal TotalVolume { get; set; }

		/// <summary>
		/// Parses Price on each read and throws if it is not a number; for example, Price "12.5"
		/// and volume 3.2 give 40.00, rounded to two decimals.
		/// </summary>
		public decimal TotalCost => wfMath.Round(decimal.Parse(Price) * TotalVolume, 2);
	}

	public BatchPrice[] Result;

	public ContractProductionService _contractProductionService;

	public bool _isStrictContract;

	public wfSaleNomenclature _docLine;

	public wfPriceBatchForm(wfContract contract, wfSaleNomenclature docLine, bool isStrictContract, ContractProductionService contractProductionService)
	{
		InitializeComponent();
		_docLine = docLine;
		_isStrictContract = isStrictContract;
		_contractProductionService = contractProductionService;
		contractGrid.DataContext = contract;
		l_Production.Text = docLine.production.name;
		l_Breed.Text = docLine.breed.name;
		l_Sort.Text = docLine.sort.name;
		// Groups by display name and takes the ID from the group's first item; for example, three
		// items in group "20-24" give Quantity 3 and the sum of their volumes.
		Result = (from e in docLine.batch
			group e by e.diameter_group.display_name).Select((IGrouping<string, batchItem> e) => new BatchPrice
		{
			DiameterGroup = e.Key,
			DiameterGroupID = e.First().DiameterGroupId,
			Quantity = e.Count(),
			Price = "0",
			TotalVolume = e.Sum((batchItem z) => z.TotalVolume)
		}).ToArray();
		foreach (BatchPrice item in Result)
		{
			// Uses the first batch item with the group ID; if its price is not positive, Price
			// stays "0", which OK rejects.
			batchItem batchItem = docLine.batch.FirstOrDefault((batchItem e) => e.DiameterGroupId == item.DiameterGroupID);
			if (batchItem != null && batchItem.Price > 0m)
			{
				item.Price = batchItem.Price.ToString();
			}
		}
		// Grid rows are filled from index 1, and each pass adds a 50-high row with columns 0 to 2.
		int rowIndex = 1;
		foreach (BatchPrice bp in Result)
		{
			groupGridPanel.Rows.Add(new GridLinePosition(50.0, GridLineValueType.Absolute, true));
			UILabel uiLabel = new UILabel();
			uiLabel.Font = new Font("Tahoma", 10f, FontStyle.Bold);
			uiLabel.Layout = new ElementLayout(HAlignment.Center, VAlignment.Center, 0, 0, 0, 0, 58, 13);
			uiLabel.Text = bp.DiameterGroup;
			uiLabel.TextAlignment = Resco.Drawing.Alignment.MiddleRight;
			groupGridPanel.Children.Add(uiLabel, 0, rowIndex);
			UILabel uiLabel2 = new UILabel();
			uiLabel2.Font = new Font("Tahoma", 10f, FontStyle.Bold);
			uiLabel2.Layout = new ElementLayout(HAlignment.Center, VAlignment.Center, 0, 0, 0, 0, 58, 13);
			uiLabel2.Text = bp.Quantity.ToString();
			uiLabel2.TextAlignment = Resco.Drawing.Alignment.MiddleRight;
			groupGridPanel.Children.Add(uiLabel2, 1, rowIndex);
			wfUITextBox priceBox = new wfUITextBox();
			priceBox.BackColor = Color.Black;
			priceBox.CaretColor = Color.White;
			priceBox.Font = new Font("Tahoma", 10f, FontStyle.Bold);
			priceBox.ForeColor = Color.White;
			priceBox.IsNumeric = true;
			priceBox.Layout = new ElementLayout(HAlignment.Center, VAlignment.Center, 0, 0, 0, 0, 58, 25);
			priceBox.NumScale = 2;
			priceBox.Click += tbPrice_Click;
			priceBox.Text = bp.Price.ToString();
			priceBox.TextAlignment = Resco.Drawing.Alignment.MiddleLeft;
			priceBox.DataContext = bp;
			// Writes box text back to the row's Price on every change, so Result holds the edited
			// prices when OK is clicked.
			priceBox.DataBindings.Add(new ElementBinding("Text", "Price", DataSourceUpdateMode.OnPropertyChanged, false));
			groupGridPanel.Children.Add(priceBox, 2, rowIndex++);
		}
	}

	/// <summary>
	/// Selects all the text so that typing replaces the whole price.
	/// </summary>
	private void tbPrice_Click(object sender, UIMouseEventArgs e)
	{
		wfUITextBox textBox = (wfUITextBox)sender;
		textBox.SelectionStart = 0;
		textBox.SelectionLength = textBox.Text.Length;
	}

	private void tbPrice_KeyDown(object sender, KeyEventArgs e)
	{
		if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)
		{
			btnOK.PerformClick();
		}
	}

	/// <summary>
	/// Sets DialogResult before closing so the caller sees the outcome.
	/// </summary>
	private void Close(DialogResult dialogResult)
	{
		base.DialogResult = dialogResult;
		Close();
	}

	private void btnCancel_Click(object sender, UIMouseEventArgs e)
	{
		Close(DialogResult.Cancel);
	}

	private void btnOK_Click(object sender, UIMouseEventArgs e)
	{
		// A text that fails to parse or a price of zero or less stops at the first bad row and
		// shows a message, and the dialog stays open.
		bool invalidPrice = false;
		foreach (BatchPrice batchPrice in Result)
		{
			decimal price = 0m;
			try
			{
				price = decimal.Parse(batchPrice.Price);
			}
			catch
			{
				invalidPrice = true;
			}
			invalidPrice = invalidPrice || price <= 0m;
			if (invalidPrice)
			{
				MessageBoxEx.Show("Не у всіх рядках документа вказано ціну!");
				break;
			}
		}
		if (!invalidPrice)
		{
			Close(DialogResult.OK);
		}
	}
}
