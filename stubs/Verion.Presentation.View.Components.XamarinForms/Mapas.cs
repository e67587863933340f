// Stand-in for the Verion framework's map controls (a renderer's work): they keep the shapes,
// zoom, centre and vehicle position they are given, and draw nothing.
using System.Collections.Generic;
using NetTopologySuite.Geometries;
using Verion.Mathematics.Infrastructure.Shapefile;
using Xamarin.Forms;

namespace Verion.Presentation.View.Components.XamarinForms
{
    /// <summary>A map of the shapes of a shapefile.</summary>
    public class ShapefileMapUI : ContentView
    {
        private readonly List<Geometry> formas = new List<Geometry>();

        public IReadOnlyList<Geometry> Formas => formas;

        public int Zoom { get; private set; }

        public Coordinate Centro { get; private set; }

        public void Clear()
        {
            formas.Clear();
            Zoom = 0;
            Centro = null;
        }

        public void LoadShapefile(ShapeMap shapeMap) => formas.AddRange(shapeMap.Formas);

        public void ZoomIn() => Zoom++;

        public void ZoomOut() => Zoom--;

        /// <summary>Centres the map on the loaded shapes.</summary>
        public void Centralize()
        {
            var limites = new Envelope();
            formas.ForEach(forma => limites.ExpandToInclude(forma.EnvelopeInternal));
            Centro = limites.IsNull ? null : limites.Centre;
        }
    }

    /// <summary>The work map with the vehicle on it; its Rotation is the vehicle's heading.</summary>
    public class ShapeFromResourceUI : ContentView
    {
        public static readonly BindableProperty PerspectiveProperty = BindableProperty.Create(nameof(Perspective), typeof(bool), typeof(ShapeFromResourceUI));
        public static readonly BindableProperty PositionProperty = BindableProperty.Create(nameof(Position), typeof(Coordinate), typeof(ShapeFromResourceUI));
        public static readonly BindableProperty ShapeProperty = BindableProperty.Create(nameof(Shape), typeof(object), typeof(ShapeFromResourceUI));
        public static readonly BindableProperty ViewModeProperty = BindableProperty.Create(nameof(ViewMode), typeof(ModoVisualizacaoMapa), typeof(ShapeFromResourceUI));
        public static readonly BindableProperty ZoomProperty = BindableProperty.Create(nameof(Zoom), typeof(double), typeof(ShapeFromResourceUI));

        public bool Perspective
        {
            get => (bool)GetValue(PerspectiveProperty);
            set => SetValue(PerspectiveProperty, value);
        }

        public Coordinate Position
        {
            get => (Coordinate)GetValue(PositionProperty);
            set => SetValue(PositionProperty, value);
        }

        public object Shape
        {
            get => GetValue(ShapeProperty);
            set => SetValue(ShapeProperty, value);
        }

        public ModoVisualizacaoMapa ViewMode
        {
            get => (ModoVisualizacaoMapa)GetValue(ViewModeProperty);
            set => SetValue(ViewModeProperty, value);
        }

        public double Zoom
        {
            get => (double)GetValue(ZoomProperty);
            set => SetValue(ZoomProperty, value);
        }

        public bool MoveVehicle { get; set; }

        public bool ShowVehiclex { get; set; }
    }
}
