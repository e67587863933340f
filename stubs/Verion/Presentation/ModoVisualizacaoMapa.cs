// Stand-in for the Verion framework's map view mode, shared by the map control and its view model.
namespace Verion.Presentation.View.Components
{
    public enum ModoVisualizacaoMapa
    {
        Livre,
        SeguirVeiculo
    }
}
