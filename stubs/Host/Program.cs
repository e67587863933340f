namespace Sprayer.Host
{
    public static class Program
    {
        public static void Main()
        {
            PlataformaHeadless.Iniciar();
        }
    }
}
