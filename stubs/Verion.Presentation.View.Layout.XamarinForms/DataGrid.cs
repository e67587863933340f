// Stand-in for the Verion framework's data grid: a header row and one row per item, each cell
// the item's property that its column names.
using System.Collections;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace Verion.Presentation.View.Layout.XamarinForms.Controls.DataGrid
{
    public class DataGridColumn
    {
        public string Header { get; set; }

        public string PropertyName { get; set; }

        public LayoutOptions VerticalContentAlignment { get; set; }
    }

    public class DataGrid : ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable),
            typeof(DataGrid), propertyChanged: (grade, _, __) => ((DataGrid)grade).Montar());

        private readonly Grid grade = new Grid { ColumnSpacing = 0, RowSpacing = 0 };

        public DataGrid()
        {
            Columns.CollectionChanged += (_, __) => Montar();
            Content = grade;
        }

        public ObservableCollection<DataGridColumn> Columns { get; } = new ObservableCollection<DataGridColumn>();

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public Color BorderColor { get; set; }
        public double BorderThickness { get; set; }
        public Color HeaderBackgroundColor { get; set; }
        public double HeaderFontSize { get; set; }
        public Color HeaderTextColor { get; set; }

        private void Montar()
        {
            grade.Children.Clear();
            for (var coluna = 0; coluna < Columns.Count; coluna++)
            {
                grade.Children.Add(new Label
                {
                    Text = Columns[coluna].Header,
                    FontSize = HeaderFontSize,
                    TextColor = HeaderTextColor,
                    BackgroundColor = HeaderBackgroundColor
                }, coluna, 0);
            }

            var linha = 1;
            foreach (var item in ItemsSource ?? new object[0])
            {
                for (var coluna = 0; coluna < Columns.Count; coluna++)
                {
                    var celula = new Label { BindingContext = item, VerticalOptions = Columns[coluna].VerticalContentAlignment };
                    celula.SetBinding(Label.TextProperty, Columns[coluna].PropertyName);
                    grade.Children.Add(celula, coluna, linha);
                }

                linha++;
            }
        }
    }
}
