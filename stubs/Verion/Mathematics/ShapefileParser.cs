// Stand-in for the Verion framework's shapefile reader: hands the reading on to
// NetTopologySuite.IO.Esri.Shapefile and keeps the shapes and their attributes.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NetTopologySuite.Features;
using NetTopologySuite.Geometries;
using Verion.Mathematics.Infrastructure.Shapefile.DBase;

namespace Verion.Mathematics.Infrastructure.Shapefile
{
    /// <summary>The shapes of one shapefile and the rectangle that holds them all.</summary>
    public class ShapeMap
    {
        public ShapeMap(IReadOnlyList<Geometry> formas)
        {
            Formas = formas;
            Limites = new Envelope();
            foreach (var forma in formas)
            {
                Limites.ExpandToInclude(forma.EnvelopeInternal);
            }
        }

        public IReadOnlyList<Geometry> Formas { get; }

        public Envelope Limites { get; }
    }

    public static class ShapefileParser
    {
        public static ShapeMap ReadShapeFile(Stream shp, Stream dbf, out DbfReadSession dbfReadSession)
        {
            var feicoes = NetTopologySuite.IO.Esri.Shapefile.ReadAllFeatures(shp, dbf);
            dbfReadSession = new DbfReadSession(feicoes.Select(feicao => feicao.Attributes).ToList());
            return new ShapeMap(feicoes.Select(feicao => feicao.Geometry).ToList());
        }
    }
}

namespace Verion.Mathematics.Infrastructure.Shapefile.DBase
{
    /// <summary>The attribute records read from the .dbf, one per shape.</summary>
    public class DbfReadSession
    {
        public DbfReadSession(IReadOnlyList<IAttributesTable> registros)
        {
            Registros = registros;
        }

        public IReadOnlyList<IAttributesTable> Registros { get; }
    }
}
