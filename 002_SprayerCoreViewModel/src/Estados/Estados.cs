/*
 * Enumerations shared by the view models: button look, calibration test steps, controller type,
 * switch kind and root screen.
 */
namespace Sprayer.Core.Estados
{
    /// <summary>
    /// Abrir and the menus set these: Pressionado while a screen runs, Normal after.
    /// </summary>
    public enum EstadosDoBotao
    {
        Normal,
        Pressionado,
        Desabilitado,
        Erro
    }

    public enum EstadosDoTesteDeCalibracao
    {
        Parado,
        Estabilizando,
        ColetaLiberada,
        Erro,
        CalcularPulsos
    }

    public enum EnumTipoControlador
    {
        Comando_COM_retorno_calibrado,
        Comando_SEM_retorno_calibrado,
        Simulacao
    }

    public enum TipoDeBotoeira
    {
        Switch
    }

    public enum EnumTelaRoot
    {
        Operacao,
        Configuracao,
        Navegacao
    }
}
