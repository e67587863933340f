// Stand-in for the Verion framework's basic controls (labels, entries, images, a template
// presenter, a progress bar): Xamarin.Forms controls with the properties that Sprayer sets.
using System;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace Verion.Presentation.View.Layout.XamarinForms.Controls
{
    public class ProportionalLabel : Label
    {
    }

    public class ProportionalEntry : Entry
    {
    }

    public class CheckBox : Xamarin.Forms.CheckBox
    {
    }

    /// <summary>An entry for a number; the number follows what is typed and the other way round.</summary>
    public class ProportionalNumericEntry : Entry
    {
        public static readonly BindableProperty NumberProperty = BindableProperty.Create(nameof(Number), typeof(double),
            typeof(ProportionalNumericEntry), 0d, BindingMode.TwoWay,
            propertyChanged: (entrada, _, numero) => ((Entry)entrada).Text = ((double)numero).ToString(Cultura));

        private static readonly CultureInfo Cultura = CultureInfo.GetCultureInfo("pt-BR");

        public ProportionalNumericEntry()
        {
            Keyboard = Keyboard.Numeric;
            TextChanged += (_, e) =>
            {
                if (double.TryParse(e.NewTextValue, NumberStyles.Float, Cultura, out var numero)) Number = numero;
            };
        }

        /// <summary>In XAML a number is written as on the tablet, with a decimal comma ("4,5").</summary>
        [TypeConverter(typeof(ConversorDeNumero))]
        public double Number
        {
            get => (double)GetValue(NumberProperty);
            set => SetValue(NumberProperty, value);
        }

        public sealed class ConversorDeNumero : TypeConverter
        {
            public override object ConvertFromInvariantString(string value) => double.Parse(value, Cultura);
        }
    }

    /// <summary>An image given by the name of a resource embedded in the app.</summary>
    public class ImageVerion : ContentView
    {
        public static readonly BindableProperty SourceProperty = BindableProperty.Create(nameof(Source), typeof(string),
            typeof(ImageVerion), propertyChanged: (imagem, _, recurso) => ((ImageVerion)imagem).Carregar((string)recurso));

        public static readonly BindableProperty SourcePathProperty = BindableProperty.Create(nameof(SourcePath), typeof(string),
            typeof(ImageVerion), propertyChanged: (imagem, _, recurso) => ((ImageVerion)imagem).Carregar((string)recurso));

        private readonly Image imagem = new Image();

        public ImageVerion()
        {
            Content = imagem;
        }

        public string Source
        {
            get => (string)GetValue(SourceProperty);
            set => SetValue(SourceProperty, value);
        }

        public string SourcePath
        {
            get => (string)GetValue(SourcePathProperty);
            set => SetValue(SourcePathProperty, value);
        }

        private void Carregar(string recurso)
        {
            var assembly = AppDomain.CurrentDomain.GetAssemblies()
                .FirstOrDefault(a => !a.IsDynamic && a.GetManifestResourceNames().Contains(recurso));
            imagem.Source = recurso == null || assembly == null ? null : ImageSource.FromResource(recurso, assembly);
        }
    }

    /// <summary>Shows the view that its template (or template selector) makes for Value.</summary>
    public class ContentPresenter : StackLayout
    {
        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate),
            typeof(ContentPresenter), propertyChanged: (apresentador, _, __) => ((ContentPresenter)apresentador).Apresentar());

        public static readonly BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(object),
            typeof(ContentPresenter), propertyChanged: (apresentador, _, __) => ((ContentPresenter)apresentador).Apresentar());

        public DataTemplate ItemTemplate
        {
            get => (DataTemplate)GetValue(ItemTemplateProperty);
            set => SetValue(ItemTemplateProperty, value);
        }

        public object Value
        {
            get => GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        private void Apresentar()
        {
            Children.Clear();
            var modelo = ItemTemplate is DataTemplateSelector seletor ? seletor.SelectTemplate(Value, this) : ItemTemplate;
            if (modelo?.CreateContent() is Xamarin.Forms.View conteudo)
            {
                Children.Add(conteudo);
            }
        }
    }

    public enum TipoLegenda
    {
        Porcentagem
    }

    /// <summary>A progress bar for a value from 0 to 100, with its legend.</summary>
    public class BarraProgresso : ContentView
    {
        public static readonly BindableProperty ValorAtualProperty = BindableProperty.Create(nameof(ValorAtual), typeof(double),
            typeof(BarraProgresso), propertyChanged: (barra, _, __) => ((BarraProgresso)barra).Atualizar());

        public static readonly BindableProperty CorProperty = BindableProperty.Create(nameof(Cor), typeof(Color),
            typeof(BarraProgresso), Color.Default, propertyChanged: (barra, _, __) => ((BarraProgresso)barra).Atualizar());

        private readonly ProgressBar barra = new ProgressBar();
        private readonly Label legenda = new Label { HorizontalTextAlignment = TextAlignment.Center };

        public BarraProgresso()
        {
            Content = new Grid { Children = { barra, legenda } };
            Atualizar();
        }

        public double ValorAtual
        {
            get => (double)GetValue(ValorAtualProperty);
            set => SetValue(ValorAtualProperty, value);
        }

        public Color Cor
        {
            get => (Color)GetValue(CorProperty);
            set => SetValue(CorProperty, value);
        }

        public Color CorFundo
        {
            get => barra.BackgroundColor;
            set => barra.BackgroundColor = value;
        }

        public double LarguraBorda { get; set; }

        public double TamanhoFonteLegenda
        {
            get => legenda.FontSize;
            set => legenda.FontSize = value;
        }

        public TipoLegenda TipoLegenda { get; set; }

        private void Atualizar()
        {
            barra.Progress = ValorAtual / 100;
            barra.ProgressColor = Cor;
            legenda.Text = ValorAtual.ToString("0", CultureInfo.InvariantCulture) + "%";
        }
    }
}
