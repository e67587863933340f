/*
 * Builds the main sprayer page, whose bottom area is a grid of control buttons sized from the
 * page's measured layout, and wires it to a RootViewModel. On initialization it subscribes to
 * view-model status changes, adds one navigation tab per view-model page and registers the page,
 * each page's binding context and each tab with the view model's two command cores. It creates an
 * operation button that, when clicked, builds a popup grid of value buttons and shows it. Then it
 * fills the control grid row by row from the view model's row and column limits. Back-button
 * handling is passed to the view model.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Sprayer.Core.ViewModel;
using Verion;
using Verion.Presentation.View.Layout.XamarinForms.CustomView;
using Verion.Presentation.View.UseCase;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Sprayer.View
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	/// -------------------------------------------------------------------------------------------------
	/// <summary>   A root. </summary>
	/// -------------------------------------------------------------------------------------------------
	public partial class Root : ContentPage, PresenterBase<RootViewModel, Void, Void>
	{
		/// -------------------------------------------------------------------------------------------------
		/// <summary>   (Immutable) size of the cell. </summary>
		/// -------------------------------------------------------------------------------------------------

		private const double CELL_SIZE = 100.0;

		/// -------------------------------------------------------------------------------------------------
		/// <summary>   The horizontal line view. </summary>
		/// -------------------------------------------------------------------------------------------------

		private static HorizontalLineView HORIZONTAL_LINE_VIEW = new HorizontalLineView();

		public Root()
		{
			InitializeComponent();
			// The close button cell is one grid cell tall; its width is later taken off the space
			// available for control-button columns.
			CloseButtonGrid.HeightRequest = CELL_SIZE;
		}

		/// -------------------------------------------------------------------------------------------------
		/// <summary>   Handles a click on the close button. </summary>
		///
		/// <param name="sender">   The sender. </param>
		/// <param name="e">        Event information to send to registered event handlers. </param>
		/// -------------------------------------------------------------------------------------------------

		private void CloseButtonOnClick(object sender, System.EventArgs e)
		{
			// The task is started without being awaited so the click handler returns at once.
			OnCloseButtonClickedAsync().Forget();
		}

		/// -------------------------------------------------------------------------------------------------
		/// <summary>   Executes the initialized asynchronous action. </summary>
		///
		/// <param name="token">    A token that allows early cancellation of a process. </param>
		///
		/// <returns>   A Task. </returns>
		/// -------------------------------------------------------------------------------------------------

		protected async override Task OnInitializedAsync(CancellationToken token)
		{
			await base.OnInitializedAsync(token);
			ViewModel.RootContentPageStatusObservable.Subscribe(
				OnContentPageStatusChanged);
			// The popup grid is built only when the button is clicked, so it reads the row and
			// column limits the view model holds at that moment, which are set further down in
			// this method.
			var operationButton = new CustomRoundRoundButton("操作", () =>
			{
				var parentValues = new object[ViewModel.GetMaxRowCount()];
				for (int rowIndex = 0; rowIndex < parentValues.Length; rowIndex++)
				{
					// Each button keeps the index of its own row, not the loop's last value.
					var buttonRowIndex = rowIndex;
					var column = new StackLayout()
					{
						Orientation = StackOrientation.Vertical,
						Spacing = 0,
						Children = {
							new HorizontalLineView()
						}
					};
					var rowValues = ViewModel.GetButtonValues(rowIndex);
					// Slot 0 of each row is the line column, so grid column n holds button index n
					// - 1.
					var children = new Xamarin.Forms.View[ViewModel.GetMaxColumnCount() + 1];
					children[0] = column;
					for (int columnIndex = 1; columnIndex < children.Length; columnIndex++)
					{
						var buttonIndex = columnIndex - 1;
						// A valid location gets a button showing that row's value at the button
						// index; clicking it registers the pair (row, button index). Each closure
						// captures its own buttonIndex because the variable is declared inside the
						// loop. Other locations get a filler box at least 30 units tall.
						children[columnIndex] = ViewModel.IsValidLocation(rowIndex, buttonIndex)
							? new CustomBorderlessButton(
								rowValues[buttonIndex],
								() => ViewModel.RegisterButton(buttonRowIndex, buttonIndex))
							: UiUtility.CreateBoxView(
								ref HORIZONTAL_LINE_VIEW,
								minHeight: 30.0);
					}
					var rowLayout = new StackLayout()
					{
						Orientation = StackOrientation.Horizontal,
						Spacing = 0,
						BackgroundColor = Color.White
					};
					foreach (var child in children)
					{
						rowLayout.Children.Add(child);
					}
					parentValues[rowIndex] = rowLayout;
				}
				OperationView operationView = new OperationView(parentValues);
				// The popup is registered with both command cores before it is pushed.
				ViewModel.RegisterButtonCommandCore.RegisterUiComponent(operationView);
				ViewModel.RootCommandCore.RegisterUiComponent(operationView);
				UiUtility.PushPopupPageAsync(operationView).Forget();
			});
			ViewModel.RegisterButtonCommandCore.RegisterUiComponent(this);
			foreach (var page in ViewModel.GetPageList())
			{
				// Each page is used as a ContentPage; a page of any other type makes contentPage
				// null and the next statement would throw.
				ContentPage contentPage = page as ContentPage;
				ViewModel.RootCommandCore.RegisterUiComponent(
					contentPage.BindingContext as UiComponent);
				PresenterPageTabItem pageTab = new PresenterPageTabItem(contentPage);
				NavigationGridView.Children.Add(pageTab);
				ViewModel.RegisterButtonCommandCore.RegisterUiComponent(
					pageTab.BindingContext as UiComponent);
			}
			// Tab changes are forwarded into the page stack, which switches the displayed page.
			ContentPageTabChangedObservable.Subscribe(
				ContentPageStack.OnNext);
			// コントロールボタンを得る
			{
				// The operation button comes first, followed by only those requested components
				// that are CustomButtons; other types are skipped.
				var operationButtonComponents = new List<Xamarin.Forms.View>
				{
					operationButton
				};
				for (int index = 0; index < ViewModel.GetRequestUiComponents().Count; index++)
				{
					var components = ViewModel.GetRequestUiComponents();
					var button = components[index] as CustomButton;
					if (button != null)
					{
						operationButtonComponents.Add(button);
					}
				}
				// Sizes are truncated to whole cells: a height of 250 gives 2 rows, and a width of
				// 750 minus a 100-wide close grid gives 650 / 100 = 6 columns. Before layout
				// Xamarin.Forms reports sizes as -1, which truncates to 0 and produces no rows.
				var controlButtonRowCount = (int)(ControlButtonsList.Height / Root.CELL_SIZE);
				var controlButtonColumnCount = (int)((ControlButtonsList.Width - CloseButtonGrid.Width) / Root.CELL_SIZE);
				ViewModel.SetControlButtonMaxCount(
					maxRowCount: controlButtonRowCount,
					maxColumnCount: controlButtonColumnCount);
				for (int rowIndex = 0; rowIndex < ViewModel.GetMaxRowCount(); rowIndex++)
				{
					var column = new StackLayout()
					{
						Orientation = StackOrientation.Vertical,
						Spacing = 0,
						Children = {
							new HorizontalLineView()
						}
					};
					var children = new Xamarin.Forms.View[ViewModel.GetMaxColumnCount() + 1];
					children[0] = column;
					for (int columnIndex = 1; columnIndex < children.Length; columnIndex++)
					{
						var buttonIndex = columnIndex - 1;
						if (ViewModel.IsValidLocation(rowIndex, buttonIndex))
						{
							// Indices below the horizontal button count get a button with an empty
							// click handler; from that count on, the button at the same index is
							// taken from the operation list. With a count of 3, indices 0 to 2 get
							// the empty-handler button and index 3 takes list entry 3.
							if (ViewModel.GetMaxHorizontalButtonCount() <= buttonIndex)
							{
								children[columnIndex] = operationButtonComponents[buttonIndex];
							}
							else
							{
								CustomButton myButton = new CustomBorderlessButton(
									text: "マニュアル",
									onClicked: () =>
									{
										return;
									});
								children[columnIndex] = myButton;
							}
							// Skips the filler box, which is only for invalid locations.
							continue;
						}
						children[columnIndex] = UiUtility.CreateBoxView(
							ref HORIZONTAL_LINE_VIEW,
							minHeight: 30.0);
					}
					var row = new StackLayout()
					{
						Orientation = StackOrientation.Horizontal,
						Spacing = 0,
						BackgroundColor = Color.White
					};
					foreach (var child in children)
					{
						row.Children.Add(child);
					}
					// Rows stack vertically in the control area in row-index order.
					ControlButtonsStack.Children.Add(row);
				}
			}
		}

		/// -------------------------------------------------------------------------------------------------
		/// <summary>   Executes the asynchronous release resource action. </summary>
		///
		/// <param name="token">    A token that allows early cancellation of a process. </param>
		///
		/// <returns>   A Task. </returns>
		/// -------------------------------------------------------------------------------------------------

		protected async override Task OnReleaseResourceAsync(CancellationToken token)
		{
			// No resources of its own are released here; only the base cleanup runs.
			await base.OnReleaseResourceAsync(token);
		}

		/// -------------------------------------------------------------------------------------------------
		/// <summary>   Executes the back button click asynchronous action. </summary>
		///
		/// <returns>   A Task. </returns>
		/// -------------------------------------------------------------------------------------------------

		protected override Task OnBackButtonClickedAsync()
		{
			// The returned task is the view model's, so callers await its own back handling.
			return ViewModel.OnBackButtonClickedAsync();
		}
	}
}
