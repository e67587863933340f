// Stand-in for the Verion framework's designed controls (header, floating indicator, image
// button, power button): plain Xamarin.Forms views with the properties that Sprayer sets; a tap
// runs the control's command.
using System.Globalization;
using System.Windows.Input;
using Verion.Presentation.View.Layout.XamarinForms.Controls;
using Xamarin.Forms;

namespace Verion.Presentation.View.Layout.XamarinForms.Controls.Figma.Cabecalhos
{
    public enum TipoCabecalho
    {
        Padrao
    }

    /// <summary>A screen's header: Cancelar, the title, Confirmar.</summary>
    public class Cabecalho : ContentView
    {
        public static readonly BindableProperty ComandoCancelarProperty = BindableProperty.Create(nameof(ComandoCancelar), typeof(ICommand), typeof(Cabecalho));
        public static readonly BindableProperty ComandoConfirmarProperty = BindableProperty.Create(nameof(ComandoConfirmar), typeof(ICommand), typeof(Cabecalho));
        public static readonly BindableProperty TextoCentralProperty = BindableProperty.Create(nameof(TextoCentral), typeof(string), typeof(Cabecalho));

        public Cabecalho()
        {
            var cancelar = new Label { Text = "Cancelar" };
            cancelar.GestureRecognizers.Add(Toque(ComandoCancelarProperty));
            var titulo = new Label();
            titulo.SetBinding(Label.TextProperty, new Binding(nameof(TextoCentral), source: this));
            var confirmar = new Label { Text = "Confirmar" };
            confirmar.GestureRecognizers.Add(Toque(ComandoConfirmarProperty));
            Content = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { cancelar, titulo, confirmar } };
        }

        public ICommand ComandoCancelar
        {
            get => (ICommand)GetValue(ComandoCancelarProperty);
            set => SetValue(ComandoCancelarProperty, value);
        }

        public ICommand ComandoConfirmar
        {
            get => (ICommand)GetValue(ComandoConfirmarProperty);
            set => SetValue(ComandoConfirmarProperty, value);
        }

        public string TextoCentral
        {
            get => (string)GetValue(TextoCentralProperty);
            set => SetValue(TextoCentralProperty, value);
        }

        public TipoCabecalho TipoCabecalho { get; set; }

        private TapGestureRecognizer Toque(BindableProperty comando)
        {
            var toque = new TapGestureRecognizer();
            toque.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(comando.PropertyName, source: this));
            return toque;
        }
    }
}

namespace Verion.Presentation.View.Layout.XamarinForms.Controls.Figma.IndicadoresFlutuantes
{
    public enum TipoIndicador
    {
        Velocidade,
        Volume,
        Area
    }

    /// <summary>A floating indicator of the work: its kind and its value.</summary>
    public class IndicadorDeOperacao : ContentView
    {
        public static readonly BindableProperty ValorProperty = BindableProperty.Create(nameof(Valor), typeof(double), typeof(IndicadorDeOperacao),
            propertyChanged: (indicador, _, __) => ((IndicadorDeOperacao)indicador).Mostrar());

        private readonly Label texto = new Label();
        private TipoIndicador tipoIndicador;

        public IndicadorDeOperacao()
        {
            Content = texto;
            Mostrar();
        }

        public TipoIndicador TipoIndicador
        {
            get => tipoIndicador;
            set
            {
                tipoIndicador = value;
                Mostrar();
            }
        }

        public double Valor
        {
            get => (double)GetValue(ValorProperty);
            set => SetValue(ValorProperty, value);
        }

        private void Mostrar() => texto.Text = TipoIndicador + " " + Valor.ToString("0.00", CultureInfo.GetCultureInfo("pt-BR"));
    }
}

namespace Verion.Presentation.View.Layout.XamarinForms.Controls.Figma.BotoesComImagem
{
    public enum TipoBotao
    {
        Codificado
    }

    /// <summary>A button with an image and a text; a tap runs Comando with ParamentroComando.</summary>
    public class BotaoComImagem : ContentView
    {
        public static readonly BindableProperty ComandoProperty = BindableProperty.Create(nameof(Comando), typeof(ICommand), typeof(BotaoComImagem));
        public static readonly BindableProperty ParamentroComandoProperty = BindableProperty.Create(nameof(ParamentroComando), typeof(object), typeof(BotaoComImagem));

        private readonly ImageVerion imagem = new ImageVerion();
        private readonly Label texto = new Label();

        public BotaoComImagem()
        {
            var toque = new TapGestureRecognizer();
            toque.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(nameof(Comando), source: this));
            toque.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding(nameof(ParamentroComando), source: this));
            GestureRecognizers.Add(toque);
            Content = new StackLayout { Children = { imagem, texto } };
        }

        public ICommand Comando
        {
            get => (ICommand)GetValue(ComandoProperty);
            set => SetValue(ComandoProperty, value);
        }

        public object ParamentroComando
        {
            get => GetValue(ParamentroComandoProperty);
            set => SetValue(ParamentroComandoProperty, value);
        }

        public string Imagem
        {
            get => imagem.Source;
            set => imagem.Source = value;
        }

        public string Texto
        {
            get => texto.Text;
            set => texto.Text = value;
        }

        public TipoBotao TipoBotao { get; set; }
    }
}

namespace Verion.Presentation.View.Layout.XamarinForms.Controls.Figma.BotoesPower
{
    /// <summary>A power button: a tap runs Comando; it shows whether it is on.</summary>
    public class BotaoPower : ContentView
    {
        public static readonly BindableProperty ComandoProperty = BindableProperty.Create(nameof(Comando), typeof(ICommand), typeof(BotaoPower));
        public static readonly BindableProperty LigadoProperty = BindableProperty.Create(nameof(Ligado), typeof(bool), typeof(BotaoPower),
            propertyChanged: (botao, _, __) => ((BotaoPower)botao).Mostrar());

        private readonly Label texto = new Label();

        public BotaoPower()
        {
            var toque = new TapGestureRecognizer();
            toque.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(nameof(Comando), source: this));
            GestureRecognizers.Add(toque);
            Content = texto;
            Mostrar();
        }

        public ICommand Comando
        {
            get => (ICommand)GetValue(ComandoProperty);
            set => SetValue(ComandoProperty, value);
        }

        public bool Ligado
        {
            get => (bool)GetValue(LigadoProperty);
            set => SetValue(LigadoProperty, value);
        }

        private void Mostrar()
        {
            texto.Text = Ligado ? "Ligado" : "Desligado";
            BackgroundColor = Ligado ? Color.Green : Color.Red;
        }
    }
}
