/*
 * Holds the one-way value converters that bindings use to turn button states, calibration test
 * states, booleans and entry kinds into colours, image paths, texts or a boolean. Each converter
 * derives from a generic base that checks the bound value's type and passes it to an abstract
 * Converter. Every output is a settable property, so each instance is configured where it is
 * declared. Writing back through any of them throws.
 */
using System;
using System.Globalization;
using Sprayer.Core.Estados;
using Sprayer.Core.ViewModel.EditarDados;
using Xamarin.Forms;

namespace Sprayer.Conversor
{
    /// <summary>A one-way converter from a value to what the view shows for it.</summary>
    public abstract class ConversorDeValor<TValor> : IValueConverter
    {
        /// <summary>
        /// A value that is not a TValor, null included, converts to null rather than throwing.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value is TValor valor ? Converter(valor) : null;

        /// <summary>
        /// Any two-way binding that uses one of these converters fails when it writes back.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotSupportedException();

        protected abstract object Converter(TValor valor);
    }

    /// <summary>The background colour of a button in each of its states.</summary>
    public class EstadosDoBotaoToBgColorConverter : ConversorDeValor<EstadosDoBotao>
    {
        public Color CorEstadoNormal { get; set; }
        public Color CorEstadoPressionado { get; set; }
        public Color CorEstadoDesabilitado { get; set; }
        public Color CorEstadoErro { get; set; }

        protected override object Converter(EstadosDoBotao estado)
        {
            switch (estado)
            {
                case EstadosDoBotao.Pressionado: return CorEstadoPressionado;
                case EstadosDoBotao.Desabilitado: return CorEstadoDesabilitado;
                case EstadosDoBotao.Erro: return CorEstadoErro;
                // Normal and any state without its own case get CorEstadoNormal.
                default: return CorEstadoNormal;
            }
        }
    }

    /// <summary>The image of a button: one while it is pressed, the other otherwise.</summary>
    public class EstadosDoBotaoToImageConverter : ConversorDeValor<EstadosDoBotao>
    {
        public string PathImageEstadoNormal { get; set; }
        public string PathImagePressionado { get; set; }

        /// <summary>
        /// Only Pressionado has its own image; Desabilitado and Erro show the normal one.
        /// </summary>
        protected override object Converter(EstadosDoBotao estado)
            => estado == EstadosDoBotao.Pressionado ? PathImagePressionado : PathImageEstadoNormal;
    }

    public class BooleanToStringConverter : ConversorDeValor<bool>
    {
        public string TextWhenTrue { get; set; }
        public string TextWhenFalse { get; set; }

        protected override object Converter(bool valor) => valor ? TextWhenTrue : TextWhenFalse;
    }

    public class BooleanToColorConverter : ConversorDeValor<bool>
    {
        public Color ColorWhenTrue { get; set; }
        public Color ColorWhenFalse { get; set; }

        protected override object Converter(bool valor) => valor ? ColorWhenTrue : ColorWhenFalse;
    }

    /// <summary>What the calibration test shows in each of its states (a colour or a text).</summary>
    public abstract class EstadosDoTesteDeCalibracaoTo<TValor> : ConversorDeValor<EstadosDoTesteDeCalibracao>
    {
        public TValor EstadoParado { get; set; }
        public TValor EstadoEstabilizando { get; set; }
        public TValor EstadoColetaLiberada { get; set; }
        public TValor EstadoErro { get; set; }
        public TValor EstadoCalcularPulsos { get; set; }

        protected override object Converter(EstadosDoTesteDeCalibracao estado)
        {
            switch (estado)
            {
                case EstadosDoTesteDeCalibracao.Estabilizando: return EstadoEstabilizando;
                case EstadosDoTesteDeCalibracao.ColetaLiberada: return EstadoColetaLiberada;
                case EstadosDoTesteDeCalibracao.Erro: return EstadoErro;
                case EstadosDoTesteDeCalibracao.CalcularPulsos: return EstadoCalcularPulsos;
                // Parado and any state without its own case fall through to EstadoParado.
                default: return EstadoParado;
            }
        }
    }

    /// <summary>
    /// These two subclasses close the generic base with Color and with string, so each can be
    /// declared as a plain non-generic type.
    /// </summary>
    public class EstadosDoTesteDeCalibracaoToColor : EstadosDoTesteDeCalibracaoTo<Color>
    {
    }

    public class EstadosDoTesteDeCalibracaoToString : EstadosDoTesteDeCalibracaoTo<string>
    {
    }

    /// <summary>True when the value is the kind of entry to show ("Texto" or "Numero").</summary>
    public class ConverterEnumNumOuTextoBoolean : ConversorDeValor<EnumNumOuTexto>
    {
        public string Apresentar { get; set; }

        /// <summary>
        /// With Apresentar "Texto", Texto gives true == true, which is true, and Numerico gives
        /// false. Any other Apresentar, null included, acts like "Numero": Numerico gives false ==
        /// false, which is true.
        /// </summary>
        protected override object Converter(EnumNumOuTexto valor)
            => (valor == EnumNumOuTexto.Texto) == (Apresentar == "Texto");
    }
}
