/*
 * Plays a two-second, 120-frame shine over a faint circle and bar drawn on a 342×72 composition
 * visual. The outer source creates the inner visual. The inner visual's constructor builds the
 * whole tree through cached factory methods, starting at Root, and then the animations are bound.
 * Each of two tilted, gradient-filled bands is blurred, captured into a visual surface and cut to
 * the circle or to the bar with a DestinationIn composite, so the shine appears only inside those
 * shapes. Both band offsets follow one keyframe animation whose controller is paused and driven by
 * the root's Progress scalar, so setting Progress from 0 to 1 scrubs the shine instead of a clock
 * running it.
 */
using System;
using System.Collections.Generic;
using System.Numerics;
using Microsoft.UI;
using Microsoft.UI.Composition;
using Microsoft.UI.Xaml.Controls;

namespace AnimatedVisuals
{
    /// <summary>
    /// Each TryCreateAnimatedVisual call produces a new, independent visual tree for the given
    /// compositor. The source itself holds no per-visual state.
    /// </summary>
    public sealed class RectShine : IAnimatedVisualSource
    {
        /// <summary>
        /// 20,000,000 ticks of 100 ns is 2 seconds, which matches FrameCount / Framerate = 120 /
        /// 60. The inner class repeats this value, and the two copies must stay equal.
        /// </summary>
        internal const long c_durationTicks = 20000000;
        public IAnimatedVisual TryCreateAnimatedVisual(Compositor compositor)
        {
            object diagnostics = null;
            // Delegates to the overload and discards the diagnostics, which are always null.
            return TryCreateAnimatedVisual(compositor, out diagnostics);
        }
        public IAnimatedVisual TryCreateAnimatedVisual(Compositor compositor, out object diagnostics)
        {
            diagnostics = null;
            // The constructor already builds the full visual tree, including the two container
            // shapes and the root's Progress property that CreateAnimations binds to.
            RectShine_AnimatedVisual instance = new RectShine_AnimatedVisual(compositor);
            // Must run after construction because it starts animations on shapes that Root()
            // created. Without it, the shine stays wherever the shapes were first placed.
            instance.CreateAnimations();
            return instance;
        }
        public double FrameCount { get { return 120; }}
        public double Framerate { get { return 60; }}
        public TimeSpan Duration { get { return TimeSpan.FromTicks(c_durationTicks); }}
        /// <summary>
        /// Maps a frame to the 0–1 Progress space. For example, frame 10 gives 0.0833 and frame 50
        /// gives 0.4167, which are the keyframe positions used by the offset animation.
        /// </summary>
        public double FrameToProgress(double frameNumber) { return frameNumber / 120; }
        /// <summary>
        /// A fresh empty dictionary is returned on every read, so this visual exposes no markers.
        /// </summary>
        public IReadOnlyDictionary<string, double> Markers { get { return new Dictionary<string, double>(); }}
        /// <summary>
        /// Both setters ignore their arguments, because no colour or scalar in this tree is bound
        /// to an external property.
        /// </summary>
        public void SetColorProperty(string propertyName, Windows.UI.Color value) { }
        public void SetScalarProperty(string propertyName, double value) { }
        
        /// <summary>
        /// Owns the compositor objects for one instance. Factory methods whose result is stored in
        /// a field return the same object on every call, so shared pieces such as geometries, the
        /// black brush, the container shapes and the animation are created once. The other factory
        /// methods build a new object on each call.
        /// </summary>
        private sealed class RectShine_AnimatedVisual : IAnimatedVisual2
        {
            private const long c_durationTicks = 20000000;
            /// <summary>
            /// Compositor that every factory method uses. All objects in this tree come from it.
            /// </summary>
            private readonly Compositor _c;
            private readonly ExpressionAnimation _reusableExpressionAnimation;
            /// <summary>
            /// Opaque black fill shared by the two mask shapes. Only its alpha matters to the
            /// DestinationIn composite.
            /// </summary>
            private CompositionColorBrush _colorBrush_Black;
            private CompositionColorGradientStop _gradientStop_0_TransparentWhite_0;
            private CompositionColorGradientStop _gradientStop_0_TransparentWhite_1;
            private CompositionColorGradientStop _gradientStop_0p5_SemiTransparentWhite_0;
            private CompositionColorGradientStop _gradientStop_0p5_SemiTransparentWhite_1;
            private CompositionColorGradientStop _gradientStop_0p25_SemiTransparentWhite_0;
            private CompositionColorGradientStop _gradientStop_0p25_SemiTransparentWhite_1;
            private CompositionColorGradientStop _gradientStop_0p75_SemiTransparentWhite_0;
            private CompositionColorGradientStop _gradientStop_0p75_SemiTransparentWhite_1;
            private CompositionColorGradientStop _gradientStop_1_TransparentWhite_0;
            private CompositionColorGradientStop _gradientStop_1_TransparentWhite_1;
            /// <summary>
            /// The two animated containers, one per shine band. CreateAnimations and
            /// DestroyAnimations address them directly, so they must exist before either call.
            /// </summary>
            private CompositionContainerShape _containerShape_0;
            private CompositionContainerShape _containerShape_1;
            private CompositionEllipseGeometry _ellipse_18;
            private CompositionRectangleGeometry _rectangle_26p345x89p637;
            private CompositionRoundedRectangleGeometry _roundedRectangle_96x16;
            /// <summary>
            /// Root of the tree. It also carries the Progress scalar that drives every animation.
            /// </summary>
            private ContainerVisual _root;
            /// <summary>
            /// Cached expression reading the root's Progress. It is shared by both animation
            /// controllers.
            /// </summary>
            private ExpressionAnimation _rootProgress;
            /// <summary>
            /// Cached keyframe animation shared by both container shapes, so the two bands move in
            /// lockstep.
            /// </summary>
            private Vector2KeyFrameAnimation _offsetVector2Animation;

            internal RectShine_AnimatedVisual(Compositor compositor)
            {
                _c = compositor;
                _reusableExpressionAnimation = compositor.CreateExpressionAnimation();
                // Building the tree here ensures that _root and both container shapes are non-null
                // before CreateAnimations runs.
                Root();
            }
            public Visual RootVisual { get { return _root; }}
            public TimeSpan Duration { get { return TimeSpan.FromTicks(c_durationTicks); }}
            /// <summary>
            /// Design size of the animation in composition units. All layers and visual surfaces
            /// use the same 342×72 area.
            /// </summary>
            public Vector2 Size { get { return new Vector2(342, 72); }}
            /// <summary>
            /// Disposing the root releases the visual tree. Only the root is disposed here.
            /// </summary>
            void IDisposable.Dispose() { _root?.Dispose(); }

            /// <summary>
            /// Starts the animation and then takes over its timing. The controller is paused so the
            /// animation does not advance by time, and the controller's own Progress is bound to
            /// the expression, so the root's Progress (0–1) selects the animated value.
            /// </summary>
            private static void StartProgressBoundAnimation(CompositionObject target, string animatedPropertyName, CompositionAnimation animation, ExpressionAnimation controllerProgressExpression)
            {
                target.StartAnimation(animatedPropertyName, animation);
                // The controller can be read only after StartAnimation, because it belongs to the
                // animation running on that property.
                var controller = target.TryGetAnimationController(animatedPropertyName);
                controller.Pause();
                controller.StartAnimation("Progress", controllerProgressExpression);
            }
            /// <summary>
            /// Creates a 2-second Vector2 animation with its first keyframe. Callers add the
            /// remaining keyframes.
            /// </summary>
            private Vector2KeyFrameAnimation CreateVector2KeyFrameAnimation(float initialProgress, Vector2 initialValue, CompositionEasingFunction initialEasingFunction)
            {
                var animation = _c.CreateVector2KeyFrameAnimation();
                animation.Duration = TimeSpan.FromTicks(c_durationTicks);
                animation.InsertKeyFrame(initialProgress, initialValue, initialEasingFunction);
                return animation;
            }
            /// <summary>
            /// Wraps a geometry with a transform and a fill. The transform is applied about the
            /// geometry's own origin, which is why the geometries here are centred on (0,0).
            /// </summary>
            private CompositionSpriteShape CreateSpriteShape(CompositionGeometry geometry, Matrix3x2 transformMatrix, CompositionBrush fillBrush)
            {
                var result = _c.CreateSpriteShape(geometry);
                result.TransformMatrix = transformMatrix;
                result.FillBrush = fillBrush;
                return result;
            }
            /// <summary>
            /// Binds each band's Offset to the root's Progress. Calling it again without
            /// DestroyAnimations would start the same animations over on both shapes.
            /// </summary>
            public void CreateAnimations()
            {
                StartProgressBoundAnimation(_containerShape_0, "Offset", OffsetVector2Animation(), RootProgress());
                StartProgressBoundAnimation(_containerShape_1, "Offset", OffsetVector2Animation(), RootProgress());
            }
            /// <summary>
            /// Stops only the Offset animations that CreateAnimations started. The tree itself is
            /// left in place.
            /// </summary>
            public void DestroyAnimations()
            {
                _containerShape_0.StopAnimation("Offset");
                _containerShape_1.StopAnimation("Offset");
            }
            private CompositionColorBrush ColorBrush_Black()
            {
                return _colorBrush_Black ?? (_colorBrush_Black = _c.CreateColorBrush(global::Windows.UI.Color.FromArgb(255, 0, 0, 0)));
            }
            /// <summary>
            /// Uncached, so each call makes a new brush. Alpha 15 out of 255 makes the circle a
            /// faint grey. The bar uses the 12-alpha brush below.
            /// </summary>
            private CompositionColorBrush ColorBrush_SemiTransparentBlack_0()
            {
                return _c.CreateColorBrush(global::Windows.UI.Color.FromArgb(15, 0, 0, 0));
            }
            private CompositionColorBrush ColorBrush_SemiTransparentBlack_1()
            {
                return _c.CreateColorBrush(global::Windows.UI.Color.FromArgb(12, 0, 0, 0));
            }
            private CompositionColorGradientStop GradientStop_0_TransparentWhite_0()
            {
                return _gradientStop_0_TransparentWhite_0 ?? (_gradientStop_0_TransparentWhite_0 = _c.CreateColorGradientStop(0, global::Windows.UI.Color.FromArgb(0, 255, 255, 255)));
            }
            private CompositionColorGradientStop GradientStop_0_TransparentWhite_1()
            {
                return _gradientStop_0_TransparentWhite_1 ?? (_gradientStop_0_TransparentWhite_1 = _c.CreateColorGradientStop(0, global::Windows.UI.Color.FromArgb(0, 255, 255, 255)));
            }
            private CompositionColorGradientStop GradientStop_0p5_SemiTransparentWhite_0()
            {
                return _gradientStop_0p5_SemiTransparentWhite_0 ?? (_gradientStop_0p5_SemiTransparentWhite_0 = _c.CreateColorGradientStop(0.5f, global::Windows.UI.Color.FromArgb(204, 255, 255, 255)));
            }
            private CompositionColorGradientStop GradientStop_0p5_SemiTransparentWhite_1()
            {
                return _gradientStop_0p5_SemiTransparentWhite_1 ?? (_gradientStop_0p5_SemiTransparentWhite_1 = _c.CreateColorGradientStop(0.5f, global::Windows.UI.Color.FromArgb(204, 255, 255, 255)));
            }
            private CompositionColorGradientStop GradientStop_0p25_SemiTransparentWhite_0()
            {
                return _gradientStop_0p25_SemiTransparentWhite_0 ?? (_gradientStop_0p25_SemiTransparentWhite_0 = _c.CreateColorGradientStop(0.25f, global::Windows.UI.Color.FromArgb(102, 255, 255, 255)));
            }
            private CompositionColorGradientStop GradientStop_0p25_SemiTransparentWhite_1()
            {
                return _gradientStop_0p25_SemiTransparentWhite_1 ?? (_gradientStop_0p25_SemiTransparentWhite_1 = _c.CreateColorGradientStop(0.25f, global::Windows.UI.Color.FromArgb(102, 255, 255, 255)));
            }
            private CompositionColorGradientStop GradientStop_0p75_SemiTransparentWhite_0()
            {
                return _gradientStop_0p75_SemiTransparentWhite_0 ?? (_gradientStop_0p75_SemiTransparentWhite_0 = _c.CreateColorGradientStop(0.75f, global::Windows.UI.Color.FromArgb(102, 255, 255, 255)));
            }
            private CompositionColorGradientStop GradientStop_0p75_SemiTransparentWhite_1()
            {
                return _gradientStop_0p75_SemiTransparentWhite_1 ?? (_gradientStop_0p75_SemiTransparentWhite_1 = _c.CreateColorGradientStop(0.75f, global::Windows.UI.Color.FromArgb(102, 255, 255, 255)));
            }
            private CompositionColorGradientStop GradientStop_1_TransparentWhite_0()
            {
                return _gradientStop_1_TransparentWhite_0 ?? (_gradientStop_1_TransparentWhite_0 = _c.CreateColorGradientStop(1, global::Windows.UI.Color.FromArgb(0, 255, 255, 255)));
            }
            private CompositionColorGradientStop GradientStop_1_TransparentWhite_1()
            {
                return _gradientStop_1_TransparentWhite_1 ?? (_gradientStop_1_TransparentWhite_1 = _c.CreateColorGradientStop(1, global::Windows.UI.Color.FromArgb(0, 255, 255, 255)));
            }
            /// <summary>
            /// Holds the first shine band. Its Offset is what the animation moves, while the sprite
            /// inside keeps a fixed rotation about its own centre.
            /// </summary>
            private CompositionContainerShape ContainerShape_0()
            {
                if (_containerShape_0 != null) { return _containerShape_0; }
                var result = _containerShape_0 = _c.CreateContainerShape();
                var shapes = result.Shapes;
                shapes.Add(SpriteShape_2());
                return result;
            }
            private CompositionContainerShape ContainerShape_1()
            {
                if (_containerShape_1 != null) { return _containerShape_1; }
                var result = _containerShape_1 = _c.CreateContainerShape();
                var shapes = result.Shapes;
                shapes.Add(SpriteShape_4());
                return result;
            }
            /// <summary>
            /// Produces the circle's shine. DestinationIn keeps the destination (the blurred band)
            /// scaled by the source's alpha (the opaque circle), so the band is visible only inside
            /// the circle.
            /// </summary>
            private CompositionEffectBrush EffectBrush_0()
            {
                var graphicsEffect = new Microsoft.Graphics.Canvas.Effects.CompositeEffect() { Mode = Microsoft.Graphics.Canvas.CanvasComposite.DestinationIn, Sources = {new CompositionEffectSourceParameter("destination"),new CompositionEffectSourceParameter("source"),}, };
                var effectFactory = _c.CreateEffectFactory(graphicsEffect);
                var result = effectFactory.CreateBrush();
                result.SetSourceParameter("destination", SurfaceBrush_0());
                result.SetSourceParameter("source", SurfaceBrush_2());
                return result;
            }
            /// <summary>
            /// Blurs the captured first band so that its edges are soft before it is masked.
            /// </summary>
            private CompositionEffectBrush EffectBrush_1()
            {
                var graphicsEffect = new Microsoft.Graphics.Canvas.Effects.GaussianBlurEffect() { BlurAmount = 4.56f, Source = new CompositionEffectSourceParameter("source"), };
                var effectFactory = _c.CreateEffectFactory(graphicsEffect);
                var result = effectFactory.CreateBrush();
                result.SetSourceParameter("source", SurfaceBrush_1());
                return result;
            }
            /// <summary>
            /// The same masking as EffectBrush_0, applied to the bar: the blurred second band is
            /// kept only where the opaque rounded rectangle covers.
            /// </summary>
            private CompositionEffectBrush EffectBrush_2()
            {
                var graphicsEffect = new Microsoft.Graphics.Canvas.Effects.CompositeEffect() { Mode = Microsoft.Graphics.Canvas.CanvasComposite.DestinationIn, Sources = {new CompositionEffectSourceParameter("destination"),new CompositionEffectSourceParameter("source"),}, };
                var effectFactory = _c.CreateEffectFactory(graphicsEffect);
                var result = effectFactory.CreateBrush();
                result.SetSourceParameter("destination", SurfaceBrush_3());
                result.SetSourceParameter("source", SurfaceBrush_5());
                return result;
            }
            /// <summary>
            /// Blurs the captured second band with the same amount as EffectBrush_1, so both shines
            /// look alike.
            /// </summary>
            private CompositionEffectBrush EffectBrush_3()
            {
                var graphicsEffect = new Microsoft.Graphics.Canvas.Effects.GaussianBlurEffect() { BlurAmount = 4.56f, Source = new CompositionEffectSourceParameter("source"), };
                var effectFactory = _c.CreateEffectFactory(graphicsEffect);
                var result = effectFactory.CreateBrush();
                result.SetSourceParameter("source", SurfaceBrush_4());
                return result;
            }
            /// <summary>
            /// Radius 18 about the origin. The circle and its mask share this geometry and
            /// transform, so the mask lines up exactly with the drawn circle.
            /// </summary>
            private CompositionEllipseGeometry Ellipse_18()
            {
                if (_ellipse_18 != null) { return _ellipse_18; }
                var result = _ellipse_18 = _c.CreateEllipseGeometry();
                result.Radius = new Vector2(18, 18);
                return result;
            }
            /// <summary>
            /// Absolute mapping places StartPoint and EndPoint in the shape's local units rather
            /// than as fractions of its bounds. The gradient therefore crosses about 39 units along
            /// local x, which gives the band a bright centre that fades at both sides.
            /// </summary>
            private CompositionLinearGradientBrush LinearGradientBrush_0()
            {
                var result = _c.CreateLinearGradientBrush();
                var stops = result.ColorStops;
                // The stops give clear at 0, 40% white at 0.25, 80% at 0.5, 40% at 0.75 and clear
                // at 1. This brush uses the _0 stops and LinearGradientBrush_1 the _1 stops.
                stops.Add(GradientStop_0_TransparentWhite_0());
                stops.Add(GradientStop_0p25_SemiTransparentWhite_0());
                stops.Add(GradientStop_0p5_SemiTransparentWhite_0());
                stops.Add(GradientStop_0p75_SemiTransparentWhite_0());
                stops.Add(GradientStop_1_TransparentWhite_0());
                result.MappingMode = CompositionMappingMode.Absolute;
                result.StartPoint = new Vector2(-7.5935011f, 44.8905f);
                result.EndPoint = new Vector2(31.2365f, 44.3705025f);
                return result;
            }
            /// <summary>
            /// Builds the same gradient as LinearGradientBrush_0 for the second band, using its own
            /// set of stop objects.
            /// </summary>
            private CompositionLinearGradientBrush LinearGradientBrush_1()
            {
                var result = _c.CreateLinearGradientBrush();
                var stops = result.ColorStops;
                stops.Add(GradientStop_0_TransparentWhite_1());
                stops.Add(GradientStop_0p25_SemiTransparentWhite_1());
                stops.Add(GradientStop_0p5_SemiTransparentWhite_1());
                stops.Add(GradientStop_0p75_SemiTransparentWhite_1());
                stops.Add(GradientStop_1_TransparentWhite_1());
                result.MappingMode = CompositionMappingMode.Absolute;
                result.StartPoint = new Vector2(-7.5935011f, 44.8905f);
                result.EndPoint = new Vector2(31.2365f, 44.3705025f);
                return result;
            }
            /// <summary>
            /// A 26.345 × 89.637 rectangle centred on the origin, since the offset is minus half of
            /// each size. This lets the rotation in SpriteShape_2 and SpriteShape_4 pivot about its
            /// centre.
            /// </summary>
            private CompositionRectangleGeometry Rectangle_26p345x89p637()
            {
                if (_rectangle_26p345x89p637 != null) { return _rectangle_26p345x89p637; }
                var result = _rectangle_26p345x89p637 = _c.CreateRectangleGeometry();
                result.Offset = new Vector2(-13.1725f, -44.8185005f);
                result.Size = new Vector2(26.345f, 89.6369984f);
                return result;
            }
            /// <summary>
            /// A 96×16 bar with radius-4 corners, centred on the origin by its (-48, -8) offset.
            /// </summary>
            private CompositionRoundedRectangleGeometry RoundedRectangle_96x16()
            {
                if (_roundedRectangle_96x16 != null) { return _roundedRectangle_96x16; }
                var result = _roundedRectangle_96x16 = _c.CreateRoundedRectangleGeometry();
                result.CornerRadius = new Vector2(4, 4);
                result.Offset = new Vector2(-48, -8);
                result.Size = new Vector2(96, 16);
                return result;
            }
            private CompositionSpriteShape SpriteShape_0()
            {
                var geometry = Ellipse_18();
                // Scales by 0.95 and moves the centre to (38.1, 36.25). The drawn circle is
                // therefore 34.2 units across.
                var transformMatrix = new Matrix3x2(0.95f, 0, 0, 0.95f, 38.100000000000001421f, 36.25f);
                var fillBrush = ColorBrush_SemiTransparentBlack_0();
                return CreateSpriteShape(geometry, transformMatrix, fillBrush);
            }
            private CompositionSpriteShape SpriteShape_1()
            {
                var geometry = RoundedRectangle_96x16();
                // The same 0.95 scale, placed at (112.2, 36.25). The bar then spans roughly x 66.6
                // to 157.8 and y 28.65 to 43.85.
                var transformMatrix = new Matrix3x2(0.95f, 0, 0, 0.95f, 112.2f, 36.25f);
                var fillBrush = ColorBrush_SemiTransparentBlack_1();
                return CreateSpriteShape(geometry, transformMatrix, fillBrush);
            }
            private CompositionSpriteShape SpriteShape_2()
            {
                var geometry = Rectangle_26p345x89p637();
                // Equals 0.95 × (cos 30°, sin 30°): a 30° rotation with a 0.95 scale and no
                // translation. The container's animated Offset provides the band's position.
                var transformMatrix = new Matrix3x2(0.8227241f, 0.475f, -0.475f, 0.8227241f, 0, 0);
                var fillBrush = LinearGradientBrush_0();
                return CreateSpriteShape(geometry, transformMatrix, fillBrush);
            }
            private CompositionSpriteShape SpriteShape_3()
            {
                var geometry = Ellipse_18();
                // Mask for the circle. It uses the same geometry and transform as SpriteShape_0
                // but an opaque fill, so the composite gets full alpha inside.
                var transformMatrix = new Matrix3x2(0.95f, 0, 0, 0.95f, 38.100000000000001421f, 36.25f);
                var fillBrush = ColorBrush_Black();
                return CreateSpriteShape(geometry, transformMatrix, fillBrush);
            }
            /// <summary>
            /// The second band, identical to SpriteShape_2 but filled with its own gradient brush.
            /// </summary>
            private CompositionSpriteShape SpriteShape_4()
            {
                var geometry = Rectangle_26p345x89p637();
                var transformMatrix = new Matrix3x2(0.8227241f, 0.475f, -0.475f, 0.8227241f, 0, 0);
                var fillBrush = LinearGradientBrush_1();
                return CreateSpriteShape(geometry, transformMatrix, fillBrush);
            }
            private CompositionSpriteShape SpriteShape_5()
            {
                var geometry = RoundedRectangle_96x16();
                var transformMatrix = new Matrix3x2(0.95f, 0, 0, 0.95f, 112.2f, 36.25f);
                // Mask for the bar. It mirrors SpriteShape_1 with an opaque fill.
                var fillBrush = ColorBrush_Black();
                return CreateSpriteShape(geometry, transformMatrix, fillBrush);
            }
            /// <summary>
            /// Each surface brush here wraps a new visual surface, so every effect input renders
            /// its own subtree.
            /// </summary>
            private CompositionSurfaceBrush SurfaceBrush_0()
            {
                return _c.CreateSurfaceBrush(VisualSurface_0());
            }
            private CompositionSurfaceBrush SurfaceBrush_1()
            {
                return _c.CreateSurfaceBrush(VisualSurface_1());
            }
            private CompositionSurfaceBrush SurfaceBrush_2()
            {
                return _c.CreateSurfaceBrush(VisualSurface_2());
            }
            private CompositionSurfaceBrush SurfaceBrush_3()
            {
                return _c.CreateSurfaceBrush(VisualSurface_3());
            }
            private CompositionSurfaceBrush SurfaceBrush_4()
            {
                return _c.CreateSurfaceBrush(VisualSurface_4());
            }
            private CompositionSurfaceBrush SurfaceBrush_5()
            {
                return _c.CreateSurfaceBrush(VisualSurface_5());
            }
            private CompositionVisualSurface VisualSurface_0()
            {
                var result = _c.CreateVisualSurface();
                result.SourceVisual = ContainerVisual_0();
                // Captures the 342×72 area from the source visual's origin, matching the layer
                // size, so the whole layer is sampled into the effect.
                result.SourceSize = new Vector2(342, 72);
                return result;
            }
            private CompositionVisualSurface VisualSurface_1()
            {
                var result = _c.CreateVisualSurface();
                result.SourceVisual = ContainerVisual_1();
                result.SourceSize = new Vector2(342, 72);
                return result;
            }
            private CompositionVisualSurface VisualSurface_2()
            {
                var result = _c.CreateVisualSurface();
                result.SourceVisual = ContainerVisual_2();
                result.SourceSize = new Vector2(342, 72);
                return result;
            }
            private CompositionVisualSurface VisualSurface_3()
            {
                var result = _c.CreateVisualSurface();
                result.SourceVisual = ContainerVisual_3();
                result.SourceSize = new Vector2(342, 72);
                return result;
            }
            private CompositionVisualSurface VisualSurface_4()
            {
                var result = _c.CreateVisualSurface();
                result.SourceVisual = ContainerVisual_4();
                result.SourceSize = new Vector2(342, 72);
                return result;
            }
            private CompositionVisualSurface VisualSurface_5()
            {
                var result = _c.CreateVisualSurface();
                result.SourceVisual = ContainerVisual_5();
                result.SourceSize = new Vector2(342, 72);
                return result;
            }
            private ContainerVisual ContainerVisual_0()
            {
                var result = _c.CreateContainerVisual();
                // Soft borders are set on the containers that feed the blur and the masks.
                // ContainerVisual_1 and ContainerVisual_4 leave the default.
                result.BorderMode = CompositionBorderMode.Soft;
                var children = result.Children;
                children.InsertAtTop(SpriteVisual_1());
                return result;
            }
            /// <summary>
            /// The raw first band, before any blur, captured by VisualSurface_1.
            /// </summary>
            private ContainerVisual ContainerVisual_1()
            {
                var result = _c.CreateContainerVisual();
                var children = result.Children;
                children.InsertAtTop(ShapeVisual_1());
                return result;
            }
            private ContainerVisual ContainerVisual_2()
            {
                var result = _c.CreateContainerVisual();
                result.BorderMode = CompositionBorderMode.Soft;
                var children = result.Children;
                children.InsertAtTop(ShapeVisual_2());
                return result;
            }
            private ContainerVisual ContainerVisual_3()
            {
                var result = _c.CreateContainerVisual();
                result.BorderMode = CompositionBorderMode.Soft;
                var children = result.Children;
                children.InsertAtTop(SpriteVisual_3());
                return result;
            }
            private ContainerVisual ContainerVisual_4()
            {
                var result = _c.CreateContainerVisual();
                var children = result.Children;
                children.InsertAtTop(ShapeVisual_3());
                return result;
            }
            /// <summary>
            /// Wraps the bar mask for capture by VisualSurface_5.
            /// </summary>
            private ContainerVisual ContainerVisual_5()
            {
                var result = _c.CreateContainerVisual();
                result.BorderMode = CompositionBorderMode.Soft;
                var children = result.Children;
                children.InsertAtTop(ShapeVisual_4());
                return result;
            }
            /// <summary>
            /// Builds the tree once. InsertAtTop puts each later child above the earlier ones, so
            /// the faint shapes are at the bottom with the circle shine and then the bar shine over
            /// them.
            /// </summary>
            private ContainerVisual Root()
            {
                if (_root != null) { return _root; }
                var result = _root = _c.CreateContainerVisual();
                var properties = result.Properties;
                // Progress starts at 0, which places both bands at the first keyframe until the
                // caller changes it.
                properties.InsertScalar("Progress", 0.0f);
                var children = result.Children;
                children.InsertAtTop(ShapeVisual_0());
                children.InsertAtTop(SpriteVisual_0());
                children.InsertAtTop(SpriteVisual_2());
                return result;
            }
            /// <summary>
            /// Requires _root to exist already, because the expression references it. It is only
            /// reached from CreateAnimations, after the constructor has run Root().
            /// </summary>
            private ExpressionAnimation RootProgress()
            {
                if (_rootProgress != null) { return _rootProgress; }
                var result = _rootProgress = _c.CreateExpressionAnimation("_.Progress");
                result.SetReferenceParameter("_", _root);
                return result;
            }
            /// <summary>
            /// Draws the static faint circle and bar that the shines pass over.
            /// </summary>
            private ShapeVisual ShapeVisual_0()
            {
                var result = _c.CreateShapeVisual();
                result.Size = new Vector2(342, 72);
                var shapes = result.Shapes;
                shapes.Add(SpriteShape_0());
                shapes.Add(SpriteShape_1());
                return result;
            }
            /// <summary>
            /// Holds the first animated band so that it can be rendered into a surface for
            /// blurring.
            /// </summary>
            private ShapeVisual ShapeVisual_1()
            {
                var result = _c.CreateShapeVisual();
                result.Size = new Vector2(342, 72);
                var shapes = result.Shapes;
                shapes.Add(ContainerShape_0());
                return result;
            }
            private ShapeVisual ShapeVisual_2()
            {
                var result = _c.CreateShapeVisual();
                result.Size = new Vector2(342, 72);
                var shapes = result.Shapes;
                shapes.Add(SpriteShape_3());
                return result;
            }
            private ShapeVisual ShapeVisual_3()
            {
                var result = _c.CreateShapeVisual();
                result.Size = new Vector2(342, 72);
                var shapes = result.Shapes;
                shapes.Add(ContainerShape_1());
                return result;
            }
            private ShapeVisual ShapeVisual_4()
            {
                var result = _c.CreateShapeVisual();
                result.Size = new Vector2(342, 72);
                var shapes = result.Shapes;
                shapes.Add(SpriteShape_5());
                return result;
            }
            /// <summary>
            /// Full-size layer showing the masked circle shine.
            /// </summary>
            private SpriteVisual SpriteVisual_0()
            {
                var result = _c.CreateSpriteVisual();
                result.Size = new Vector2(342, 72);
                result.Brush = EffectBrush_0();
                return result;
            }
            private SpriteVisual SpriteVisual_1()
            {
                var result = _c.CreateSpriteVisual();
                result.Size = new Vector2(342, 72);
                result.Brush = EffectBrush_1();
                return result;
            }
            private SpriteVisual SpriteVisual_2()
            {
                var result = _c.CreateSpriteVisual();
                result.Size = new Vector2(342, 72);
                result.Brush = EffectBrush_2();
                return result;
            }
            private SpriteVisual SpriteVisual_3()
            {
                var result = _c.CreateSpriteVisual();
                result.Size = new Vector2(342, 72);
                result.Brush = EffectBrush_3();
                return result;
            }
            /// <summary>
            /// With the default single step, the value holds and then jumps at the end of the
            /// segment.
            /// </summary>
            private StepEasingFunction HoldThenStepEasingFunction()
            {
                var result = _c.CreateStepEasingFunction();
                result.IsFinalStepSingleFrame = true;
                return result;
            }
            /// <summary>
            /// The value jumps at the start of the segment and then holds.
            /// </summary>
            private StepEasingFunction StepThenHoldEasingFunction()
            {
                var result = _c.CreateStepEasingFunction();
                result.IsInitialStepSingleFrame = true;
                return result;
            }
            /// <summary>
            /// Progress 0 to 0.0833 (frames 0–10) keeps the band at x = -36. Frames 10–50 sweep it
            /// to x = 176. After frame 50 it stays at 176 for the remaining 70 frames. In seconds,
            /// the sweep runs from about 0.17 s to 0.83 s of the 2 s loop.
            /// </summary>
            private Vector2KeyFrameAnimation OffsetVector2Animation()
            {
                if (_offsetVector2Animation != null) { return _offsetVector2Animation; }
                // The band's own rectangle reaches about 32 units either side of its centre (0.95
                // × (13.17·cos 30° + 44.82·sin 30°)), so at x = -36 its geometry lies left of x =
                // 0.
                var result = _offsetVector2Animation = CreateVector2KeyFrameAnimation(0.0f, new Vector2(-36, 36.63f), StepThenHoldEasingFunction());
                // Same value as the first keyframe, so the band holds at -36 through frame 10
                // whatever the easing does.
                result.InsertKeyFrame(0.083333336f, new Vector2(-36, 36.63f), HoldThenStepEasingFunction());
                // Control points (0, 0) and (0.58, 1) are close to the standard ease-out curve, so
                // the sweep starts fast and slows as it reaches x = 176.
                result.InsertKeyFrame(0.41666666f, new Vector2(176, 36.63f), _c.CreateCubicBezierEasingFunction(new Vector2(0.001f, 0.0f), new Vector2(0.58f, 1.0f)));
                return result;
            }
        }
    }
}
