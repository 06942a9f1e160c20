/*
 * Builds a 120×120 composition scene for a WinUI animated-visual player and drives it from one
 * Progress value instead of a clock. Search is the source object: TryCreateAnimatedVisual
 * constructs a Search_AnimatedVisual, whose constructor lazily assembles the visual tree (a nearly
 * transparent black disc, plus a container holding a dark rounded bar and a stroked light
 * ellipse). It then calls CreateAnimations, which starts one Offset animation on the container and
 * 37 helper scalars t0–t36 on the root property set. Every animation is paused, and its
 * controller's Progress is bound to the root's Progress property, so setting that one scalar
 * scrubs the whole scene. Each helper scalar sweeps 0→1 twice within its own two-frame window, and
 * the Offset keyframes feed those scalars into cubic Bezier formulas, moving the container along a
 * chain of 74 curve segments. DestroyAnimations stops the same 38 animations.
 */
#pragma warning disable

using Microsoft.UI;
using Microsoft.UI.Composition;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Navigation;
using System;
using System.Collections.Generic;
using System.Numerics;
using Windows.Foundation;
using Windows.Foundation.Collections;

namespace AnimatedVisuals
{
    /// <summary>
    /// Source object handed to the player. It reports fixed timing (75 frames at 25 per second, 3
    /// seconds), exposes no markers or settable properties, and builds a new Search_AnimatedVisual
    /// on each request.
    /// </summary>
    public sealed class Search : Microsoft.UI.Xaml.Controls.IAnimatedVisualSource
    {
        /// <summary>
        /// 30,000,000 ticks of 100 ns each is 3 seconds, which agrees with FrameCount / Framerate =
        /// 75 / 25. The nested class keeps its own copy of this value, and both copies must stay
        /// equal for Duration to match the keyframe animations.
        /// </summary>
        internal const long c_durationTicks = 30000000;
        /// <summary>
        /// Holds only the visual made by the latest TryCreateAnimatedVisual call. Each call
        /// overwrites it, so StopAnimatedVisual reaches that one visual and none made earlier.
        /// </summary>
        internal AnimatedVisuals.Search.Search_AnimatedVisual _search_AnimatedVisual;
        /// <summary>
        /// Convenience overload that calls the two-argument version and drops its diagnostics
        /// output.
        /// </summary>
        public Microsoft.UI.Xaml.Controls.IAnimatedVisual TryCreateAnimatedVisual(Microsoft.UI.Composition.Compositor compositor)
        {
            object diagnostics = null;
            return TryCreateAnimatedVisual(compositor, out diagnostics);
        }
        /// <summary>
        /// Builds a fresh visual tree for the given compositor and starts its animations before
        /// returning it. Diagnostics is always null here.
        /// </summary>
        public Microsoft.UI.Xaml.Controls.IAnimatedVisual TryCreateAnimatedVisual(Microsoft.UI.Composition.Compositor compositor, out object diagnostics)
        {
            diagnostics = null;
            // The constructor builds the whole tree through Root(), which is also what assigns
            // _root and _containerShape. CreateAnimations dereferences both fields, so
            // construction has to come first.
            _search_AnimatedVisual = new Search_AnimatedVisual(compositor);
            // Animations start paused and tied to the root's Progress scalar, which is 0 after
            // construction. The returned visual therefore shows its first-frame pose until
            // something changes Progress.
            _search_AnimatedVisual.CreateAnimations();
            // The caller receives the same instance that StopAnimatedVisual will later act on, as
            // long as no newer visual has been created in between.
            return _search_AnimatedVisual;
        }
        /// <summary>
        /// Stops the 38 progress-bound animations on the visual stored in _search_AnimatedVisual.
        /// The visual tree itself is not disposed here.
        /// </summary>
        public void StopAnimatedVisual() { _search_AnimatedVisual.DestroyAnimations(); }
        /// <summary>
        /// 75 frames at the 25 per second below give the 3-second Duration. The nested visual's
        /// keyframes are laid out on this 1/75 grid.
        /// </summary>
        public double FrameCount { get { return 75; } }
        public double Framerate { get { return 25; } }
        public TimeSpan Duration { get { return TimeSpan.FromTicks(c_durationTicks); } }
        /// <summary>
        /// Maps a frame number to the 0–1 Progress scale by dividing by 75. For example, frame 30
        /// gives 0.4, and frame 74, where the final Offset keyframe sits, gives 0.98667. Values
        /// outside 0–75 are not clamped.
        /// </summary>
        public double FrameToProgress(double frameNumber) { return frameNumber / 75; }
        /// <summary>
        /// Returns a new empty dictionary on each read, so there are no named positions to seek to.
        /// </summary>
        public IReadOnlyDictionary<string, double> Markers { get { return new Dictionary<string, double> { }; } }
        /// <summary>
        /// Accepts any property name and value and changes nothing, as does SetScalarProperty
        /// below. None of the brushes or animations read outside properties.
        /// </summary>
        public void SetColorProperty(string propertyName, Windows.UI.Color value) { }
        public void SetScalarProperty(string propertyName, double value) { }
        /// <summary>
        /// The visual itself. It owns the compositor objects, builds them on demand through the
        /// factory methods below, and exposes starting and stopping of all animations through
        /// CreateAnimations and DestroyAnimations.
        /// </summary>
        public sealed class Search_AnimatedVisual : Microsoft.UI.Xaml.Controls.IAnimatedVisual2
        {
            /// <summary>
            /// Same 3-second span as the outer class. Every keyframe animation built here uses it,
            /// and Duration reports it.
            /// </summary>
            const long c_durationTicks = 30000000;
            /// <summary>
            /// Compositor that every factory method in this class creates objects from, so all
            /// parts of one tree come from this single instance.
            /// </summary>
            readonly Compositor _c;
            readonly ExpressionAnimation _reusableExpressionAnimation;
            /// <summary>
            /// Container for the bar and the ellipse. It is set once by ContainerShape() and is the
            /// target of the Offset animation, so moving it moves both children together.
            /// </summary>
            CompositionContainerShape _containerShape;
            /// <summary>
            /// Root of the tree. Its property set holds Progress and t0–t36, which the expressions
            /// and animation controllers read by name.
            /// </summary>
            ContainerVisual _root;
            /// <summary>
            /// Cached so that every 0→1 ramp in t0–t36 shares one easing object.
            /// </summary>
            CubicBezierEasingFunction _cubicBezierEasingFunction_0;
            /// <summary>
            /// Cached expression that reads the root's Progress. The same instance is bound to all
            /// 38 animation controllers.
            /// </summary>
            ExpressionAnimation _rootProgress;
            /// <summary>
            /// Cached step easing, shared by the reset keyframes of t0–t36 and by the expression
            /// keyframes of the Offset animation.
            /// </summary>
            StepEasingFunction _stepThenHoldEasingFunction;
            /// <summary>
            /// Starts animation on the named property, then pauses its controller and binds the
            /// controller's own Progress to controllerProgressExpression. The animation therefore
            /// does not advance with time; its position follows the expression's value, here the
            /// root's Progress scalar. For example, setting root Progress to 0.5 puts every bound
            /// animation at the point 1.5 seconds into its 3-second span.
            /// </summary>
            static void StartProgressBoundAnimation(
                CompositionObject target,
                string animatedPropertyName,
                CompositionAnimation animation,
                ExpressionAnimation controllerProgressExpression)
            {
                // A controller exists only once an animation is running on the property, so the
                // animation is started before TryGetAnimationController is called.
                target.StartAnimation(animatedPropertyName, animation);
                var controller = target.TryGetAnimationController(animatedPropertyName);
                // Pausing stops the time-driven advance. Without it, the animation would also move
                // forward on its own clock in addition to the bound Progress.
                controller.Pause();
                // Animating the controller's Progress with an expression keeps it equal to the
                // expression's value on every frame.
                controller.StartAnimation("Progress", controllerProgressExpression);
            }
            internal Search_AnimatedVisual(
              Compositor compositor)
            {
                // The compositor is stored first because Root() and every factory call below
                // create objects through _c.
                _c = compositor;
                _reusableExpressionAnimation = compositor.CreateExpressionAnimation();
                // Builds the full visual tree now. The return value is discarded because Root()
                // also stores it in _root.
                _ = Root();
            }
            /// <summary>
            /// Returns the tree built in the constructor. Every read yields the same object.
            /// </summary>
            public Visual RootVisual { get { return _root; } }
            public TimeSpan Duration { get { return TimeSpan.FromTicks(c_durationTicks); } }
            /// <summary>
            /// Fixed 120×120 size, matching the ShapeVisual built in ShapeVisual_0.
            /// </summary>
            public Vector2 Size { get { return new Vector2(120.0F, 120.0F); } }
            /// <summary>
            /// Disposing the root visual is the only cleanup. The null-conditional call skips the
            /// dispose when no root was assigned.
            /// </summary>
            void IDisposable.Dispose() => _root?.Dispose();
            /// <summary>
            /// Creates a scalar keyframe animation with the shared 3-second duration and its first
            /// keyframe; callers add the rest with InsertKeyFrame. Progress arguments are fractions
            /// of the duration, so 0.013333333 is one frame of 75, or 40 ms.
            /// </summary>
            ScalarKeyFrameAnimation CreateScalarKeyFrameAnimation(float initialProgress, float initialValue, CompositionEasingFunction initialEasingFunction)
            {
                var result = _c.CreateScalarKeyFrameAnimation();
                result.Duration = TimeSpan.FromTicks(c_durationTicks);
                result.InsertKeyFrame(initialProgress, initialValue, initialEasingFunction);
                return result;
            }
            /// <summary>
            /// Vector2 counterpart of the helper above, used only for the container's Offset
            /// animation.
            /// </summary>
            Vector2KeyFrameAnimation CreateVector2KeyFrameAnimation(float initialProgress, Vector2 initialValue, CompositionEasingFunction initialEasingFunction)
            {
                var result = _c.CreateVector2KeyFrameAnimation();
                result.Duration = TimeSpan.FromTicks(c_durationTicks);
                result.InsertKeyFrame(initialProgress, initialValue, initialEasingFunction);
                return result;
            }
            /// <summary>
            /// Creates a sprite shape for the geometry and sets its transform and fill. Any stroke
            /// is added afterwards by the caller, as SpriteShape_2 does.
            /// </summary>
            CompositionSpriteShape CreateSpriteShape(CompositionGeometry geometry, Matrix3x2 transformMatrix, CompositionBrush fillBrush)
            {
                var result = _c.CreateSpriteShape(geometry);
                result.TransformMatrix = transformMatrix;
                result.FillBrush = fillBrush;
                return result;
            }
            /// <summary>
            /// Each brush method makes a new brush on every call rather than caching one. Colors
            /// are ARGB bytes: this one is fully opaque with red 20, green 22 and blue 25.
            /// </summary>
            CompositionColorBrush ColorBrush_AlmostBlack_FF141619()
            {
                return _c.CreateColorBrush(Windows.UI.Color.FromArgb(255, 20, 22, 25));
            }
            CompositionColorBrush ColorBrush_AlmostLavender_FFEBEBEB()
            {
                return _c.CreateColorBrush(Windows.UI.Color.FromArgb(255, 235, 235, 235));
            }
            /// <summary>
            /// Alpha 15 out of 255 is about 6% opacity, so this black barely shows over whatever
            /// lies behind the visual.
            /// </summary>
            CompositionColorBrush ColorBrush_SemiTransparentBlack()
            {
                return _c.CreateColorBrush(Windows.UI.Color.FromArgb(15, 0, 0, 0));
            }
            /// <summary>
            /// Used only as the outline of the ellipse in SpriteShape_2.
            /// </summary>
            CompositionColorBrush ColorBrush_White()
            {
                return _c.CreateColorBrush(Windows.UI.Color.FromArgb(255, 255, 255, 255));
            }
            /// <summary>
            /// Builds the animated container once and caches it. Later calls return the same
            /// object, so its children are added only on the first call.
            /// </summary>
            CompositionContainerShape ContainerShape()
            {
                // Returning the cached container keeps the tree and the Offset animation pointing
                // at one and the same object.
                if (_containerShape is not null) return _containerShape;
                // The field is assigned before the children are added.
                var result = _containerShape = _c.CreateContainerShape();
                var shapes = result.Shapes;
                // Shapes draw in the order they are added, so the bar is drawn first and the
                // ellipse is drawn over it.
                shapes.Add(SpriteShape_1());
                shapes.Add(SpriteShape_2());
                return result;
            }
            /// <summary>
            /// Circle of radius 21.0805, centered on its shape's origin. Its placement comes from
            /// the transform in SpriteShape_2.
            /// </summary>
            CompositionEllipseGeometry Ellipse_21p081()
            {
                var result = _c.CreateEllipseGeometry();
                result.Radius = new Vector2(21.0805F, 21.0805F);
                return result;
            }
            /// <summary>
            /// Radius 60 gives a circle 120 units across, exactly the size of the ShapeVisual once
            /// SpriteShape_0 moves its center to (60, 60).
            /// </summary>
            CompositionEllipseGeometry Ellipse_60()
            {
                var result = _c.CreateEllipseGeometry();
                result.Radius = new Vector2(60F, 60F);
                return result;
            }
            /// <summary>
            /// A corner radius of 3 rounds the corners of an 8.513 by 17.316 rectangle.
            /// </summary>
            CompositionRoundedRectangleGeometry RoundedRectangle_8p513x17p316()
            {
                var result = _c.CreateRoundedRectangleGeometry();
                result.CornerRadius = new Vector2(3F, 3F);
                // The offset is minus half the size (8.513 / 2 = 4.2565, 17.316 / 2 = 8.658). This
                // centers the rectangle on its origin, so the sprite transform tilts it about its
                // middle.
                result.Offset = new Vector2(-4.2565F, -8.658F);
                result.Size = new Vector2(8.513F, 17.316F);
                return result;
            }
            /// <summary>
            /// Background disc. The radius-60 circle, translated by (60, 60), spans the full
            /// 120×120 visual and is filled with the nearly transparent black. It lies outside the
            /// container, so the Offset animation does not move it.
            /// </summary>
            CompositionSpriteShape SpriteShape_0()
            {
                var geometry = Ellipse_60();
                return CreateSpriteShape(geometry, new Matrix3x2(1F, 0F, 0F, 1F, 60F, 60F), ColorBrush_SemiTransparentBlack());
            }
            /// <summary>
            /// The bar inside the container, which moves with the container's Offset.
            /// </summary>
            CompositionSpriteShape SpriteShape_1()
            {
                var geometry = RoundedRectangle_8p513x17p316();
                // The first four matrix values form a non-identity linear part that tilts and
                // rescales the centered rectangle. The last two move its center to (-10.324,
                // 19.158) in container coordinates.
                return CreateSpriteShape(geometry, new Matrix3x2(0.77293634F, -0.446255F, 0.5F, 0.8660254F, -10.323999F, 19.158F), ColorBrush_AlmostBlack_FF141619());
            }
            /// <summary>
            /// The ellipse inside the container, centered at (-23.081, -3.419) relative to the
            /// container origin. At the Offset's starting value (87.474, 46.097), its center sits
            /// at (64.393, 42.678) in the visual.
            /// </summary>
            CompositionSpriteShape SpriteShape_2()
            {
                var geometry = Ellipse_21p081();
                var result = CreateSpriteShape(geometry, new Matrix3x2(1F, 0F, 0F, 1F, -23.081F, -3.419F), ColorBrush_AlmostLavender_FFEBEBEB());
                // A 3-unit white outline around the light fill. Only this shape has a stroke.
                result.StrokeBrush = ColorBrush_White();
                result.StrokeThickness = 3F;
                return result;
            }
            /// <summary>
            /// Builds the root container once. It creates the property-set entries and then
            /// attaches the shape visual; building that visual in turn builds ContainerShape and
            /// fills _containerShape.
            /// </summary>
            ContainerVisual Root()
            {
                // Later calls return the cached root instead of building a second tree.
                if (_root is not null) return _root;
                var result = _root = _c.CreateContainerVisual();
                var properties = result.Properties;
                // Progress and t0–t36 must exist in the property set before any expression or
                // StartAnimation call names them, and all of them start at 0. They are keyed by
                // name, so the textual rather than numeric order of insertion does not matter.
                properties.InsertScalar("Progress", 0F);
                properties.InsertScalar("t0", 0F);
                properties.InsertScalar("t1", 0F);
                properties.InsertScalar("t10", 0F);
                properties.InsertScalar("t11", 0F);
                properties.InsertScalar("t12", 0F);
                properties.InsertScalar("t13", 0F);
                properties.InsertScalar("t14", 0F);
                properties.InsertScalar("t15", 0F);
                properties.InsertScalar("t16", 0F);
                properties.InsertScalar("t17", 0F);
                properties.InsertScalar("t18", 0F);
                properties.InsertScalar("t19", 0F);
                properties.InsertScalar("t2", 0F);
                properties.InsertScalar("t20", 0F);
                properties.InsertScalar("t21", 0F);
                properties.InsertScalar("t22", 0F);
                properties.InsertScalar("t23", 0F);
                properties.InsertScalar("t24", 0F);
                properties.InsertScalar("t25", 0F);
                properties.InsertScalar("t26", 0F);
                properties.InsertScalar("t27", 0F);
                properties.InsertScalar("t28", 0F);
                properties.InsertScalar("t29", 0F);
                properties.InsertScalar("t3", 0F);
                properties.InsertScalar("t30", 0F);
                properties.InsertScalar("t31", 0F);
                properties.InsertScalar("t32", 0F);
                properties.InsertScalar("t33", 0F);
                properties.InsertScalar("t34", 0F);
                properties.InsertScalar("t35", 0F);
                properties.InsertScalar("t36", 0F);
                properties.InsertScalar("t4", 0F);
                properties.InsertScalar("t5", 0F);
                properties.InsertScalar("t6", 0F);
                properties.InsertScalar("t7", 0F);
                properties.InsertScalar("t8", 0F);
                properties.InsertScalar("t9", 0F);
                // The shape visual is the root's only child.
                var children = result.Children;
                children.InsertAtTop(ShapeVisual_0());
                return result;
            }
            /// <summary>
            /// Both control points lie on the diagonal, (0.167, 0.167) and (0.833, 0.833), so the
            /// curve's x and y coordinates are equal at every parameter. The easing therefore maps
            /// time to value one-to-one, and each ramp rises linearly: halfway through a ramp, t is
            /// 0.5.
            /// </summary>
            CubicBezierEasingFunction CubicBezierEasingFunction_0()
            {
                if (_cubicBezierEasingFunction_0 is not null) return _cubicBezierEasingFunction_0;
                else return _cubicBezierEasingFunction_0 = _c.CreateCubicBezierEasingFunction(new Vector2(0.167F, 0.167F), new Vector2(0.833F, 0.833F));
            }
            /// <summary>
            /// Expression that returns the root's Progress. It is built once and shared by every
            /// controller.
            /// </summary>
            ExpressionAnimation RootProgress()
            {
                if (_rootProgress is not null) return _rootProgress;
                var result = _rootProgress = _c.CreateExpressionAnimation("_.Progress");
                // The reference is set to _root, so _root has to be assigned already. The
                // constructor ensures this before CreateAnimations runs.
                result.SetReferenceParameter("_", _root);
                return result;
            }
            /// <summary>
            /// Parameter for the first two Offset curve segments. t0 is 0 at progress 0, rises to 1
            /// at 1/75 (frame 1), steps back to 0 at 0.013333334, and rises to 1 again at 2/75
            /// (frame 2). It thus sweeps 0→1 once per frame, once for each segment.
            /// </summary>
            ScalarKeyFrameAnimation t0ScalarAnimation_0_to_1()
            {
                // The first keyframe uses the step easing, so the value is 0 from the start of the
                // window.
                var result = CreateScalarKeyFrameAnimation(0F, 0F, StepThenHoldEasingFunction());
                result.SetReferenceParameter("_", _root);
                // This ramp is linear (see CubicBezierEasingFunction_0), so at progress 1/150,
                // half a frame in, t0 is 0.5.
                result.InsertKeyFrame(0.013333333F, 1F, CubicBezierEasingFunction_0());
                // This progress lies only a tiny fraction past the previous keyframe. With the
                // step easing, t0 falls from 1 to 0 at essentially the same instant and restarts
                // the sweep for the second segment.
                result.InsertKeyFrame(0.013333334F, 0F, StepThenHoldEasingFunction());
                // Ends at 1 at 2/75. There is no later keyframe, so t0 holds 1 for the rest of the
                // progress range, after its segments are no longer in use.
                result.InsertKeyFrame(0.026666665F, 1F, CubicBezierEasingFunction_0());
                return result;
            }
            /// <summary>
            /// Same pattern shifted by two frames. t1 stays 0 up to 2/75 (0.02667), ramps to 1 at
            /// frame 3 (0.04), resets, and ramps to 1 again at frame 4 (0.05333), feeding the
            /// Offset segments keyed at 0.04 and 0.05333.
            /// </summary>
            ScalarKeyFrameAnimation t1ScalarAnimation_0_to_1()
            {
                var result = CreateScalarKeyFrameAnimation(0.026666667F, 0F, StepThenHoldEasingFunction());
                result.SetReferenceParameter("_", _root);
                result.InsertKeyFrame(0.039999995F, 1F, CubicBezierEasingFunction_0());
                result.InsertKeyFrame(0.04F, 0F, StepThenHoldEasingFunction());
                result.InsertKeyFrame(0.05333333F, 1F, CubicBezierEasingFunction_0());
                return result;
            }
            /// <summary>
            /// Window for frames 4–6: 0 at 0.05333, then 1 at 0.06667 and again at 0.08.
            /// </summary>
            ScalarKeyFrameAnimation t2ScalarAnimation_0_to_1()
            {
                var result = CreateScalarKeyFrameAnimation(0.053333335F, 0F, StepThenHoldEasingFunction());
                result.SetReferenceParameter("_", _root);
                result.InsertKeyFrame(0.06666666F, 1F, CubicBezierEasingFunction_0());
                result.InsertKeyFrame(0.06666667F, 0F, StepThenHoldEasingFunction());
                result.InsertKeyFrame(0.07999999F, 1F, CubicBezierEasingFunction_0());
                return result;
            }
            /// <summary>
            /// Window for frames 6–8: 0 at 0.08, then 1 at 0.09333 and again at 0.10667.
            /// </summary>
            ScalarKeyFrameAnimation t3ScalarAnimation_0_to_1()
            {
                var result = CreateScalarKeyFrameAnimation(0.08F, 0F, StepThenHoldEasingFunction());
                result.SetReferenceParameter("_", _root);
                result.InsertKeyFrame(0.09333333F, 1F, CubicBezierEasingFunction_0());
                result.InsertKeyFrame(0.093333334F, 0F, StepThenHoldEasingFunction());
                result.InsertKeyFrame(0.10666666F, 1F, CubicBezierEasingFunction_0());
                return result;
            }
            /// <summary>
            /// Window for frames 8–10: 0 at 0.10667, then 1 at 0.12 and again at 0.13333.
            /// </summary>
            ScalarKeyFrameAnimation t4ScalarAnimation_0_to_1()
            {
                var result = CreateScalarKeyFrameAnimation(0.10666667F, 0F, StepThenHoldEasingFunction());
                result.SetReferenceParameter("_", _root);
                result.InsertKeyFrame(0.11999999F, 1F, CubicBezierEasingFunction_0());
                result.InsertKeyFrame(0.12F, 0F, StepThenHoldEasingFunction());
                result.InsertKeyFrame(0.13333333F, 1F, CubicBezierEasingFunction_0());
                return result;
            }
            /// <summary>
            /// Window for frames 10–12: 0 at 0.13333, then 1 at 0.14667 and again at 0.16. In
            /// general, tN's window starts at 2N/75, here 10/75.
            /// </summary>
            ScalarKeyFrameAnimation t5ScalarAnimation_0_to_1()
            {
                var result = CreateScalarKeyFrameAnimation(0.13333334F, 0F, StepThenHoldEasingFunction());
                result.SetReferenceParameter("_", _root);
                result.InsertKeyFrame(0.14666665F, 1F, CubicBezierEasingFunction_0());
                result.InsertKeyFrame(0.14666666F, 0F, StepThenHoldEasingFunction());
                result.InsertKeyFrame(0.15999998F, 1F, CubicBezierEasingFunction_0());
                return result;
            }
            /// <summary>
            /// Window for frames 12–14: 0 at 0.16, then 1 at 0.17333 and again at 0.18667.
            /// </summary>
            ScalarKeyFrameAnimation t6ScalarAnimation_0_to_1()
            {
                var result = CreateScalarKeyFrameAnimation(0.16F, 0F, StepThenHoldEasingFunction());
                result.SetReferenceParameter("_", _root);
                result.InsertKeyFrame(0.17333332F, 1F, CubicBezierEasingFunction_0());
                result.InsertKeyFrame(0.17333333F, 0F, StepThenHoldEasingFunction());
                result.InsertKeyFrame(0.18666665F, 1F, CubicBezierEasingFunction_0());
                return result;
            }
            /// <summary>
            /// Window for frames 14–16: 0 at 0.18667, then 1 at 0.2 and again at 0.21333.
            /// </summary>
            ScalarKeyFrameAnimation t7ScalarAnimation_0_to_1()
            {
                var result = CreateScalarKeyFrameAnimation(0.18666667F, 0F, StepThenHoldEasingFunction());
                result.SetReferenceParameter("_", _root);
                result.InsertKeyFrame(0.19999999F, 1F, CubicBezierEasingFunction_0());
                result.InsertKeyFrame(0.2F, 0F, StepThenHoldEasingFunction());
                result.InsertKeyFrame(0.21333332F, 1F, CubicBezierEasingFunction_0());
                return result;
            }
            /// <summary>
            /// Window for frames 16–18: 0 at 0.21333, then 1 at 0.22667 and again at 0.24.
            /// </summary>
            ScalarKeyFrameAnimation t8ScalarAnimation_0_to_1()
            {
                var result = CreateScalarKeyFrameAnimation(0.21333334F, 0F, StepThenHoldEasingFunction());
                result.SetReferenceParameter("_", _root);
                result.InsertKeyFrame(0.22666666F, 1F, CubicBezierEasingFunction_0());
                result.InsertKeyFrame(0.22666667F, 0F, StepThenHoldEasingFunction());
                result.InsertKeyFrame(0.23999998F, 1F, CubicBezierEasingFunction_0());
                return result;
            }
            /// <summary>
            /// Window for frames 18–20: 0 at 0.24, then 1 at 0.25333 and again at 0.26667.
            /// </summary>
            ScalarKeyFrameAnimation t9ScalarAnimation_0_to_1()
            {
                var result = CreateScalarKeyFrameAnimation(0.24F, 0F, StepThenHoldEasingFunction());
                result.SetReferenceParameter("_", _root);
                result.InsertKeyFrame(0.2533333F, 1F, CubicBezierEasingFunction_0());
                result.InsertKeyFrame(0.25333333F, 0F, StepThenHoldEasingFunction());
                result.InsertKeyFrame(0.26666665F, 1F, CubicBezierEasingFunction_0());
                return result;
            }
            /// <summary>
            /// Window for frames 20–22: 0 at 0.26667, then 1 at 0.28 and again at 0.29333.
            /// </summary>
            ScalarKeyFrameAnimation t10ScalarAnimation_0_to_1()
            {
                var result = CreateScalarKeyFrameAnimation(0.26666668F, 0F, StepThenHoldEasingFunction());
                result.SetReferenceParameter("_", _root);
                result.InsertKeyFrame(0.27999997F, 1F, CubicBezierEasingFunction_0());
                result.InsertKeyFrame(0.28F, 0F, StepThenHoldEasingFunction());
                result.InsertKeyFrame(0.2933333F, 1F, CubicBezierEasingFunction_0());
                return result;
            }
            /// <summary>
            /// Window for frames 22–24: 0 at 0.29333, then 1 at 0.30667 and again at 0.32.
            /// </summary>
            ScalarKeyFrameAnimation t11ScalarAnimation_0_to_1()
            {
                var result = CreateScalarKeyFrameAnimation(0.29333332F, 0F, StepThenHoldEasingFunction());
                result.SetReferenceParameter("_", _root);
                result.InsertKeyFrame(0.30666664F, 1F, CubicBezierEasingFunction_0());
                result.InsertKeyFrame(0.30666667F, 0F, StepThenHoldEasingFunction());
                result.InsertKeyFrame(0.31999996F, 1F, CubicBezierEasingFunction_0());
                return result;
            }
            /// <summary>
            /// Window for frames 24–26: 0 at 0.32, then 1 at 0.33333 and again at 0.34667.
            /// </summary>
            ScalarKeyFrameAnimation t12ScalarAnimation_0_to_1()
            {
                var result = CreateScalarKeyFrameAnimation(0.32F, 0F, StepThenHoldEasingFunction());
                result.SetReferenceParameter("_", _root);
                result.InsertKeyFrame(0.3333333F, 1F, CubicBezierEasingFunction_0());
                result.InsertKeyFrame(0.33333334F, 0F, StepThenHoldEasingFunction());
                result.InsertKeyFrame(0.34666663F, 1F, CubicBezierEasingFunction_0());
                return result;
            }
            /// <summary>
            /// Window for frames 26–28: 0 at 0.34667, then 1 at 0.36 and again at 0.37333.
            /// </summary>
            ScalarKeyFrameAnimation t13ScalarAnimation_0_to_1()
            {
                var result = CreateScalarKeyFrameAnimation(0.34666666F, 0F, StepThenHoldEasingFunction());
                result.SetReferenceParameter("_", _root);
                result.InsertKeyFrame(0.35999998F, 1F, CubicBezierEasingFunction_0());
                result.InsertKeyFrame(0.36F, 0F, StepThenHoldEasingFunction());
                result.InsertKeyFrame(0.3733333F, 1F, CubicBezierEasingFunction_0());
                return result;
            }
            /// <summary>
            /// Window for frames 28–30: 0 at 0.37333, then 1 at 0.38667 and again at 0.4, which is
            /// FrameToProgress(30).
            /// </summary>
            ScalarKeyFrameAnimation t14ScalarAnimation_0_to_1()
            {
                var result = CreateScalarKeyFrameAnimation(0.37333333F, 0F, StepThenHoldEasingFunction());
                result.SetReferenceParameter("_", _root);
                result.InsertKeyFrame(0.38666663F, 1F, CubicBezierEasingFunction_0());
                result.InsertKeyFrame(0.38666666F, 0F, StepThenHoldEasingFunction());
                result.InsertKeyFrame(0.39999998F, 1F, CubicBezierEasingFunction_0());
                return result;
            }
            /// <summary>
            /// Window for frames 30–32: 0 at 0.4, then 1 at 0.41333 and again at 0.42667.
            /// </summary>
            ScalarKeyFrameAnimation t15ScalarAnimation_0_to_1()
            {
                var result = CreateScalarKeyFrameAnimation(0.4F, 0F, StepThenHoldEasingFunction());
                result.SetReferenceParameter("_", _root);
                result.InsertKeyFrame(0.4133333F, 1F, CubicBezierEasingFunction_0());
                result.InsertKeyFrame(0.41333333F, 0F, StepThenHoldEasingFunction());
                result.InsertKeyFrame(0.42666665F, 1F, CubicBezierEasingFunction_0());
                return result;
            }
            /// <summary>
            /// Window for frames 32–34: 0 at 0.42667, then 1 at 0.44 and again at 0.45333.
            /// </summary>
            ScalarKeyFrameAnimation t16ScalarAnimation_0_to_1()
            {
                var result = CreateScalarKeyFrameAnimation(0.42666668F, 0F, StepThenHoldEasingFunction());
                result.SetReferenceParameter("_", _root);
                result.InsertKeyFrame(0.43999997F, 1F, CubicBezierEasingFunction_0());
                result.InsertKeyFrame(0.44F, 0F, StepThenHoldEasingFunction());
                result.InsertKeyFrame(0.45333332F, 1F, CubicBezierEasingFunction_0());
                return result;
            }
            /// <summary>
            /// Window for frames 34–36: 0 at 0.45333, then 1 at 0.46667 and again at 0.48.
            /// </summary>
            ScalarKeyFrameAnimation t17ScalarAnimation_0_to_1()
            {
                var result = CreateScalarKeyFrameAnimation(0.45333335F, 0F, StepThenHoldEasingFunction());
                result.SetReferenceParameter("_", _root);
                result.InsertKeyFrame(0.46666664F, 1F, CubicBezierEasingFunction_0());
                result.InsertKeyFrame(0.46666667F, 0F, StepThenHoldEasingFunction());
                result.InsertKeyFrame(0.47999996F, 1F, CubicBezierEasingFunction_0());
                return result;
            }
            /// <summary>
            /// Window for frames 36–38: 0 at 0.48, then 1 at 0.49333 and again at 0.50667. It
            /// straddles the midpoint of the animation.
            /// </summary>
            ScalarKeyFrameAnimation t18ScalarAnimation_0_to_1()
            {
                var result = CreateScalarKeyFrameAnimation(0.48F, 0F, StepThenHoldEasingFunction());
                result.SetReferenceParameter("_", _root);
                result.InsertKeyFrame(0.4933333F, 1F, CubicBezierEasingFunction_0());
                result.InsertKeyFrame(0.49333334F, 0F, StepThenHoldEasingFunction());
                result.InsertKeyFrame(0.5066666F, 1F, CubicBezierEasingFunction_0());
                return result;
            }
            /// <summary>
            /// Window for frames 38–40: 0 at 0.50667, then 1 at 0.52 and again at 0.53333.
            /// </summary>
            ScalarKeyFrameAnimation t19ScalarAnimation_0_to_1()
            {
                var result = CreateScalarKeyFrameAnimation(0.50666666F, 0F, StepThenHoldEasingFunction());
                result.SetReferenceParameter("_", _root);
                result.InsertKeyFrame(0.5199999F, 1F, CubicBezierEasingFunction_0());
                result.InsertKeyFrame(0.52F, 0F, StepThenHoldEasingFunction());
                result.InsertKeyFrame(0.5333333F, 1F, CubicBezierEasingFunction_0());
                return result;
            }
            /// <summary>
            /// Window for frames 40–42: 0 at 0.53333, then 1 at 0.54667 and again at 0.56.
            /// </summary>
            ScalarKeyFrameAnimation t20ScalarAnimation_0_to_1()
            {
                var result = CreateScalarKeyFrameAnimation(0.53333336F, 0F, StepThenHoldEasingFunction());
                result.SetReferenceParameter("_", _root);
                result.InsertKeyFrame(0.5466666F, 1F, CubicBezierEasingFunction_0());
                result.InsertKeyFrame(0.5466667F, 0F, StepThenHoldEasingFunction());
                result.InsertKeyFrame(0.55999994F, 1F, CubicBezierEasingFunction_0());
                return result;
            }
            /// <summary>
            /// Window for frames 42–44: 0 at 0.56, then 1 at 0.57333 and again at 0.58667.
            /// </summary>
            ScalarKeyFrameAnimation t21ScalarAnimation_0_to_1()
            {
                var result = CreateScalarKeyFrameAnimation(0.56F, 0F, StepThenHoldEasingFunction());
                result.SetReferenceParameter("_", _root);
                result.InsertKeyFrame(0.57333326F, 1F, CubicBezierEasingFunction_0());
                result.InsertKeyFrame(0.5733333F, 0F, StepThenHoldEasingFunction());
                result.InsertKeyFrame(0.5866666F, 1F, CubicBezierEasingFunction_0());
                return result;
            }
            /// <summary>
            /// Window for frames 44–46: 0 at 0.58667, then 1 at 0.6 and again at 0.61333.
            /// </summary>
            ScalarKeyFrameAnimation t22ScalarAnimation_0_to_1()
            {
                var result = CreateScalarKeyFrameAnimation(0.58666664F, 0F, StepThenHoldEasingFunction());
                result.SetReferenceParameter("_", _root);
                result.InsertKeyFrame(0.59999996F, 1F, CubicBezierEasingFunction_0());
                result.InsertKeyFrame(0.6F, 0F, StepThenHoldEasingFunction());
                result.InsertKeyFrame(0.6133333F, 1F, CubicBezierEasingFunction_0());
                return result;
            }
            /// <summary>
            /// Window for frames 46–48: 0 at 0.61333, then 1 at 0.62667 and again at 0.64.
            /// </summary>
            ScalarKeyFrameAnimation t23ScalarAnimation_0_to_1()
            {
                var result = CreateScalarKeyFrameAnimation(0.61333334F, 0F, StepThenHoldEasingFunction());
                result.SetReferenceParameter("_", _root);
                result.InsertKeyFrame(0.6266666F, 1F, CubicBezierEasingFunction_0());
                result.InsertKeyFrame(0.62666667F, 0F, StepThenHoldEasingFunction());
                result.InsertKeyFrame(0.6399999F, 1F, CubicBezierEasingFunction_0());
                return result;
            }
            /// <summary>
            /// Window for frames 48–50: 0 at 0.64, then 1 at 0.65333 and again at 0.66667.
            /// </summary>
            ScalarKeyFrameAnimation t24ScalarAnimation_0_to_1()
            {
                var result = CreateScalarKeyFrameAnimation(0.64F, 0F, StepThenHoldEasingFunction());
                result.SetReferenceParameter("_", _root);
                result.InsertKeyFrame(0.65333325F, 1F, CubicBezierEasingFunction_0());
                result.InsertKeyFrame(0.6533333F, 0F, StepThenHoldEasingFunction());
                result.InsertKeyFrame(0.6666666F, 1F, CubicBezierEasingFunction_0());
                return result;
            }
            /// <summary>
            /// Window for frames 50–52: 0 at 0.66667, then 1 at 0.68 and again at 0.69333.
            /// </summary>
            ScalarKeyFrameAnimation t25ScalarAnimation_0_to_1()
            {
                var result = CreateScalarKeyFrameAnimation(0.6666667F, 0F, StepThenHoldEasingFunction());
                result.SetReferenceParameter("_", _root);
                result.InsertKeyFrame(0.67999995F, 1F, CubicBezierEasingFunction_0());
                result.InsertKeyFrame(0.68F, 0F, StepThenHoldEasingFunction());
                result.InsertKeyFrame(0.69333327F, 1F, CubicBezierEasingFunction_0());
                return result;
            }
            /// <summary>
            /// Window for frames 52–54: 0 at 0.69333, then 1 at 0.70667 and again at 0.72.
            /// </summary>
            ScalarKeyFrameAnimation t26ScalarAnimation_0_to_1()
            {
                var result = CreateScalarKeyFrameAnimation(0.6933333F, 0F, StepThenHoldEasingFunction());
                result.SetReferenceParameter("_", _root);
                // The peak at 0.7066666 and the reset at 0.70666665 are written with different
                // digit counts, yet the reset still comes after the peak. Keyframe progress values
                // within each t must keep increasing in this way.
                result.InsertKeyFrame(0.7066666F, 1F, CubicBezierEasingFunction_0());
                result.InsertKeyFrame(0.70666665F, 0F, StepThenHoldEasingFunction());
                result.InsertKeyFrame(0.71999997F, 1F, CubicBezierEasingFunction_0());
                return result;
            }
            /// <summary>
            /// Window for frames 54–56: 0 at 0.72, then 1 at 0.73333 and again at 0.74667.
            /// </summary>
            ScalarKeyFrameAnimation t27ScalarAnimation_0_to_1()
            {
                var result = CreateScalarKeyFrameAnimation(0.72F, 0F, StepThenHoldEasingFunction());
                result.SetReferenceParameter("_", _root);
                result.InsertKeyFrame(0.7333333F, 1F, CubicBezierEasingFunction_0());
                result.InsertKeyFrame(0.73333335F, 0F, StepThenHoldEasingFunction());
                result.InsertKeyFrame(0.7466666F, 1F, CubicBezierEasingFunction_0());
                return result;
            }
            /// <summary>
            /// Window for frames 56–58: 0 at 0.74667, then 1 at 0.76 and again at 0.77333.
            /// </summary>
            ScalarKeyFrameAnimation t28ScalarAnimation_0_to_1()
            {
                var result = CreateScalarKeyFrameAnimation(0.74666667F, 0F, StepThenHoldEasingFunction());
                result.SetReferenceParameter("_", _root);
                result.InsertKeyFrame(0.75999993F, 1F, CubicBezierEasingFunction_0());
                result.InsertKeyFrame(0.76F, 0F, StepThenHoldEasingFunction());
                result.InsertKeyFrame(0.77333325F, 1F, CubicBezierEasingFunction_0());
                return result;
            }
            /// <summary>
            /// Window for frames 58–60: 0 at 0.77333, then 1 at 0.78667 and again at 0.8.
            /// </summary>
            ScalarKeyFrameAnimation t29ScalarAnimation_0_to_1()
            {
                var result = CreateScalarKeyFrameAnimation(0.7733333F, 0F, StepThenHoldEasingFunction());
                result.SetReferenceParameter("_", _root);
                result.InsertKeyFrame(0.78666663F, 1F, CubicBezierEasingFunction_0());
                result.InsertKeyFrame(0.7866667F, 0F, StepThenHoldEasingFunction());
                result.InsertKeyFrame(0.79999995F, 1F, CubicBezierEasingFunction_0());
                return result;
            }
            /// <summary>
            /// Window for frames 60–62: 0 at 0.8, then 1 at 0.81333 and again at 0.82667.
            /// </summary>
            ScalarKeyFrameAnimation t30ScalarAnimation_0_to_1()
            {
                var result = CreateScalarKeyFrameAnimation(0.8F, 0F, StepThenHoldEasingFunction());
                result.SetReferenceParameter("_", _root);
                result.InsertKeyFrame(0.8133333F, 1F, CubicBezierEasingFunction_0());
                result.InsertKeyFrame(0.81333333F, 0F, StepThenHoldEasingFunction());
                result.InsertKeyFrame(0.8266666F, 1F, CubicBezierEasingFunction_0());
                return result;
            }
            /// <summary>
            /// Window for frames 62–64: 0 at 0.82667, then 1 at 0.84 and again at 0.85333.
            /// </summary>
            ScalarKeyFrameAnimation t31ScalarAnimation_0_to_1()
            {
                var result = CreateScalarKeyFrameAnimation(0.82666665F, 0F, StepThenHoldEasingFunction());
                result.SetReferenceParameter("_", _root);
                result.InsertKeyFrame(0.8399999F, 1F, CubicBezierEasingFunction_0());
                result.InsertKeyFrame(0.84F, 0F, StepThenHoldEasingFunction());
                result.InsertKeyFrame(0.8533333F, 1F, CubicBezierEasingFunction_0());
                return result;
            }
            /// <summary>
            /// Window for frames 64–66: 0 at 0.85333, then 1 at 0.86667 and again at 0.88.
            /// </summary>
            ScalarKeyFrameAnimation t32ScalarAnimation_0_to_1()
            {
                var result = CreateScalarKeyFrameAnimation(0.85333335F, 0F, StepThenHoldEasingFunction());
                result.SetReferenceParameter("_", _root);
                result.InsertKeyFrame(0.8666666F, 1F, CubicBezierEasingFunction_0());
                result.InsertKeyFrame(0.8666667F, 0F, StepThenHoldEasingFunction());
                result.InsertKeyFrame(0.87999994F, 1F, CubicBezierEasingFunction_0());
                return result;
            }
            /// <summary>
            /// Window for frames 66–68: 0 at 0.88, then 1 at 0.89333 and again at 0.90667.
            /// </summary>
            ScalarKeyFrameAnimation t33ScalarAnimation_0_to_1()
            {
                var result = CreateScalarKeyFrameAnimation(0.88F, 0F, StepThenHoldEasingFunction());
                result.SetReferenceParameter("_", _root);
                result.InsertKeyFrame(0.89333326F, 1F, CubicBezierEasingFunction_0());
                result.InsertKeyFrame(0.8933333F, 0F, StepThenHoldEasingFunction());
                result.InsertKeyFrame(0.90666664F, 1F, CubicBezierEasingFunction_0());
                return result;
            }
            /// <summary>
            /// Window for frames 68–70: 0 at 0.90667, then 1 at 0.92 and again at 0.93333.
            /// </summary>
            ScalarKeyFrameAnimation t34ScalarAnimation_0_to_1()
            {
                var result = CreateScalarKeyFrameAnimation(0.9066667F, 0F, StepThenHoldEasingFunction());
                result.SetReferenceParameter("_", _root);
                result.InsertKeyFrame(0.91999996F, 1F, CubicBezierEasingFunction_0());
                result.InsertKeyFrame(0.92F, 0F, StepThenHoldEasingFunction());
                result.InsertKeyFrame(0.9333333F, 1F, CubicBezierEasingFunction_0());
                return result;
            }
            /// <summary>
            /// Window for frames 70–72: 0 at 0.93333, then 1 at 0.94667 and again at 0.96.
            /// </summary>
            ScalarKeyFrameAnimation t35ScalarAnimation_0_to_1()
            {
                var result = CreateScalarKeyFrameAnimation(0.93333334F, 0F, StepThenHoldEasingFunction());
                result.SetReferenceParameter("_", _root);
                result.InsertKeyFrame(0.9466666F, 1F, CubicBezierEasingFunction_0());
                result.InsertKeyFrame(0.94666666F, 0F, StepThenHoldEasingFunction());
                result.InsertKeyFrame(0.9599999F, 1F, CubicBezierEasingFunction_0());
                return result;
            }
            /// <summary>
            /// Last window, frames 72–74: 0 at 0.96, then 1 at 0.97333 and again at 0.98667. After
            /// that, a plain Offset keyframe takes over, so t36 is not read again.
            /// </summary>
            ScalarKeyFrameAnimation t36ScalarAnimation_0_to_1()
            {
                var result = CreateScalarKeyFrameAnimation(0.96F, 0F, StepThenHoldEasingFunction());
                result.SetReferenceParameter("_", _root);
                result.InsertKeyFrame(0.9733333F, 1F, CubicBezierEasingFunction_0());
                result.InsertKeyFrame(0.97333336F, 0F, StepThenHoldEasingFunction());
                result.InsertKeyFrame(0.9866666F, 1F, CubicBezierEasingFunction_0());
                return result;
            }
            /// <summary>
            /// Builds the 120×120 shape visual: the background disc first, then the animated
            /// container, so the container draws over the disc. It is not cached; Root() calls it
            /// once.
            /// </summary>
            ShapeVisual ShapeVisual_0()
            {
                var result = _c.CreateShapeVisual();
                result.Size = new Vector2(120F, 120F);
                var shapes = result.Shapes;
                shapes.Add(SpriteShape_0());
                shapes.Add(ContainerShape());
                return result;
            }
            /// <summary>
            /// Unlike the cached step easing, this one sets IsFinalStepSingleFrame rather than
            /// IsInitialStepSingleFrame, and a new object is made on each call. It is used only on
            /// the Offset keyframe at progress 0.
            /// </summary>
            StepEasingFunction OffsetVector2AnimationsHoldThenStepEasingFunction()
            {
                var result = _c.CreateStepEasingFunction();
                result.IsFinalStepSingleFrame = true;
                return result;
            }
            /// <summary>
            /// Cached step easing with IsInitialStepSingleFrame set. A keyframe that uses it
            /// switches the value over at the start of its interval and then holds it. This lets
            /// each t reset from 1 to 0 at once, and makes each Offset expression keyframe take
            /// effect as soon as the previous keyframe is passed.
            /// </summary>
            StepEasingFunction StepThenHoldEasingFunction()
            {
                if (_stepThenHoldEasingFunction is not null) return _stepThenHoldEasingFunction;
                var result = _stepThenHoldEasingFunction = _c.CreateStepEasingFunction();
                result.IsInitialStepSingleFrame = true;
                return result;
            }
            /// <summary>
            /// Moves the container along 74 cubic Bezier segments. Each expression keyframe at
            /// progress p holds the formula B(t) = (1-t)^3·P0 + 3(1-t)^2·t·P1 + 3(1-t)·t^2·P2 +
            /// t^3·P3 in one of t0–t36. Its step easing puts that formula in force for the interval
            /// ending at p, while the matching t sweeps 0→1, so the Offset traces the curve from P0
            /// to P3. Each segment's P0 equals the previous segment's P3, so the path has no jumps.
            /// </summary>
            Vector2KeyFrameAnimation OffsetVector2Animation()
            {
                // The starting value equals P0 of the first segment, so nothing jumps when the
                // first expression keyframe takes over.
                var result = CreateVector2KeyFrameAnimation(0F, new Vector2(87.474F, 46.097F), OffsetVector2AnimationsHoldThenStepEasingFunction());
                result.SetReferenceParameter("_", _root);
                // First segment, driven by t0 over frames 0–1. At t0 = 0.5 the four weights are
                // 0.125, 0.375, 0.375 and 0.125, which gives about (88.256, 45.916).
                result.InsertExpressionKeyFrame(0.013333333F, "Pow(1-_.t0,3)*Vector2(87.474,46.097)+(3*Square(1-_.t0)*_.t0*Vector2(87.767,46.031))+(3*(1-_.t0)*Square(_.t0)*Vector2(88.68201,45.812))+(Pow(_.t0,3)*Vector2(89.23,45.7))", StepThenHoldEasingFunction());
                // Second segment, which reuses t0 after its reset at the start of this interval.
                // It runs from (89.23, 45.7) to (90.763, 45.423) over frames 1–2.
                result.InsertExpressionKeyFrame(0.026666665F, "Pow(1-_.t0,3)*Vector2(89.23,45.7)+(3*Square(1-_.t0)*_.t0*Vector2(89.778,45.588))+(3*(1-_.t0)*Square(_.t0)*Vector2(90.3,45.494))+(Pow(_.t0,3)*Vector2(90.763,45.423))", StepThenHoldEasingFunction());
                // From here on, each t drives two consecutive segments, keyed at the same progress
                // values as the ends of that t's two ramps: t1 at 0.04 and 0.05333, t2 at 0.06667
                // and 0.08, and so on up to t36.
                result.InsertExpressionKeyFrame(0.039999995F, "Pow(1-_.t1,3)*Vector2(90.763,45.423)+(3*Square(1-_.t1)*_.t1*Vector2(91.226,45.352))+(3*(1-_.t1)*Square(_.t1)*Vector2(91.652,45.302))+(Pow(_.t1,3)*Vector2(92.009,45.276))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.05333333F, "Pow(1-_.t1,3)*Vector2(92.009,45.276)+(3*Square(1-_.t1)*_.t1*Vector2(92.366,45.25))+(3*(1-_.t1)*Square(_.t1)*Vector2(92.67599,45.246))+(Pow(_.t1,3)*Vector2(92.907,45.265))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.06666666F, "Pow(1-_.t2,3)*Vector2(92.907,45.265)+(3*Square(1-_.t2)*_.t2*Vector2(93.138,45.284))+(3*(1-_.t2)*Square(_.t2)*Vector2(93.311,45.326))+(Pow(_.t2,3)*Vector2(93.395,45.391))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.07999999F, "Pow(1-_.t2,3)*Vector2(93.395,45.391)+(3*Square(1-_.t2)*_.t2*Vector2(93.479,45.456))+(3*(1-_.t2)*Square(_.t2)*Vector2(93.455,45.557))+(Pow(_.t2,3)*Vector2(93.411,45.654))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.09333333F, "Pow(1-_.t3,3)*Vector2(93.411,45.654)+(3*Square(1-_.t3)*_.t3*Vector2(93.367,45.751))+(3*(1-_.t3)*Square(_.t3)*Vector2(93.241,45.87))+(Pow(_.t3,3)*Vector2(93.133,45.973))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.10666666F, "Pow(1-_.t3,3)*Vector2(93.133,45.973)+(3*Square(1-_.t3)*_.t3*Vector2(93.025,46.076))+(3*(1-_.t3)*Square(_.t3)*Vector2(92.898,46.178))+(Pow(_.t3,3)*Vector2(92.76,46.273))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.11999999F, "Pow(1-_.t4,3)*Vector2(92.76,46.273)+(3*Square(1-_.t4)*_.t4*Vector2(92.622,46.368))+(3*(1-_.t4)*Square(_.t4)*Vector2(92.469,46.459))+(Pow(_.t4,3)*Vector2(92.306,46.545))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.13333333F, "Pow(1-_.t4,3)*Vector2(92.306,46.545)+(3*Square(1-_.t4)*_.t4*Vector2(92.143,46.631))+(3*(1-_.t4)*Square(_.t4)*Vector2(91.966,46.712))+(Pow(_.t4,3)*Vector2(91.782,46.788))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.14666665F, "Pow(1-_.t5,3)*Vector2(91.782,46.788)+(3*Square(1-_.t5)*_.t5*Vector2(91.598,46.864))+(3*(1-_.t5)*Square(_.t5)*Vector2(91.403,46.935))+(Pow(_.t5,3)*Vector2(91.204,47.003))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.15999998F, "Pow(1-_.t5,3)*Vector2(91.204,47.003)+(3*Square(1-_.t5)*_.t5*Vector2(91.005,47.071))+(3*(1-_.t5)*Square(_.t5)*Vector2(90.797,47.134))+(Pow(_.t5,3)*Vector2(90.587,47.195))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.17333332F, "Pow(1-_.t6,3)*Vector2(90.587,47.195)+(3*Square(1-_.t6)*_.t6*Vector2(90.377,47.256))+(3*(1-_.t6)*Square(_.t6)*Vector2(90.16199,47.313))+(Pow(_.t6,3)*Vector2(89.947,47.371))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.18666665F, "Pow(1-_.t6,3)*Vector2(89.947,47.371)+(3*Square(1-_.t6)*_.t6*Vector2(89.732,47.429))+(3*(1-_.t6)*Square(_.t6)*Vector2(89.513,47.485))+(Pow(_.t6,3)*Vector2(89.299,47.543))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.19999999F, "Pow(1-_.t7,3)*Vector2(89.299,47.543)+(3*Square(1-_.t7)*_.t7*Vector2(89.08501,47.601))+(3*(1-_.t7)*Square(_.t7)*Vector2(88.869,47.658))+(Pow(_.t7,3)*Vector2(88.66,47.72))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.21333332F, "Pow(1-_.t7,3)*Vector2(88.66,47.72)+(3*Square(1-_.t7)*_.t7*Vector2(88.451,47.782))+(3*(1-_.t7)*Square(_.t7)*Vector2(88.244,47.846))+(Pow(_.t7,3)*Vector2(88.045,47.916))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.22666666F, "Pow(1-_.t8,3)*Vector2(88.045,47.916)+(3*Square(1-_.t8)*_.t8*Vector2(87.846,47.986))+(3*(1-_.t8)*Square(_.t8)*Vector2(87.652,48.06))+(Pow(_.t8,3)*Vector2(87.468,48.143))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.23999998F, "Pow(1-_.t8,3)*Vector2(87.468,48.143)+(3*Square(1-_.t8)*_.t8*Vector2(87.284,48.226))+(3*(1-_.t8)*Square(_.t8)*Vector2(87.106,48.314))+(Pow(_.t8,3)*Vector2(86.941,48.414))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.2533333F, "Pow(1-_.t9,3)*Vector2(86.941,48.414)+(3*Square(1-_.t9)*_.t9*Vector2(86.776,48.514))+(3*(1-_.t9)*Square(_.t9)*Vector2(86.618,48.621))+(Pow(_.t9,3)*Vector2(86.475,48.741))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.26666665F, "Pow(1-_.t9,3)*Vector2(86.475,48.741)+(3*Square(1-_.t9)*_.t9*Vector2(86.332,48.861))+(3*(1-_.t9)*Square(_.t9)*Vector2(86.19901,48.991))+(Pow(_.t9,3)*Vector2(86.08,49.135))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.27999997F, "Pow(1-_.t10,3)*Vector2(86.08,49.135)+(3*Square(1-_.t10)*_.t10*Vector2(85.961,49.279))+(3*(1-_.t10)*Square(_.t10)*Vector2(85.855,49.433))+(Pow(_.t10,3)*Vector2(85.762,49.603))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.2933333F, "Pow(1-_.t10,3)*Vector2(85.762,49.603)+(3*Square(1-_.t10)*_.t10*Vector2(85.669,49.773))+(3*(1-_.t10)*Square(_.t10)*Vector2(85.59,49.956))+(Pow(_.t10,3)*Vector2(85.524,50.153))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.30666664F, "Pow(1-_.t11,3)*Vector2(85.524,50.153)+(3*Square(1-_.t11)*_.t11*Vector2(85.458,50.35))+(3*(1-_.t11)*Square(_.t11)*Vector2(85.406,50.563))+(Pow(_.t11,3)*Vector2(85.367,50.788))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.31999996F, "Pow(1-_.t11,3)*Vector2(85.367,50.788)+(3*Square(1-_.t11)*_.t11*Vector2(85.328,51.013))+(3*(1-_.t11)*Square(_.t11)*Vector2(85.302,51.253))+(Pow(_.t11,3)*Vector2(85.287,51.506))", StepThenHoldEasingFunction());
                // The t12 pair covers frames 24–26. These progress values must stay equal to the
                // ends of t12's ramps; otherwise the formula would switch while t12 is mid-sweep
                // or already held at 1.
                result.InsertExpressionKeyFrame(0.3333333F, "Pow(1-_.t12,3)*Vector2(85.287,51.506)+(3*Square(1-_.t12)*_.t12*Vector2(85.272,51.759))+(3*(1-_.t12)*Square(_.t12)*Vector2(85.271,52.026))+(Pow(_.t12,3)*Vector2(85.278,52.303))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.34666663F, "Pow(1-_.t12,3)*Vector2(85.278,52.303)+(3*Square(1-_.t12)*_.t12*Vector2(85.285,52.58))+(3*(1-_.t12)*Square(_.t12)*Vector2(85.305,52.871))+(Pow(_.t12,3)*Vector2(85.329,53.169))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.35999998F, "Pow(1-_.t13,3)*Vector2(85.329,53.169)+(3*Square(1-_.t13)*_.t13*Vector2(85.353,53.467))+(3*(1-_.t13)*Square(_.t13)*Vector2(85.38699,53.778))+(Pow(_.t13,3)*Vector2(85.422,54.09))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.3733333F, "Pow(1-_.t13,3)*Vector2(85.422,54.09)+(3*Square(1-_.t13)*_.t13*Vector2(85.457,54.402))+(3*(1-_.t13)*Square(_.t13)*Vector2(85.5,54.724))+(Pow(_.t13,3)*Vector2(85.538,55.043))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.38666663F, "Pow(1-_.t14,3)*Vector2(85.538,55.043)+(3*Square(1-_.t14)*_.t14*Vector2(85.576,55.362))+(3*(1-_.t14)*Square(_.t14)*Vector2(85.618,55.687))+(Pow(_.t14,3)*Vector2(85.649,56.002))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.39999998F, "Pow(1-_.t14,3)*Vector2(85.649,56.002)+(3*Square(1-_.t14)*_.t14*Vector2(85.68,56.317))+(3*(1-_.t14)*Square(_.t14)*Vector2(85.711,56.633))+(Pow(_.t14,3)*Vector2(85.724,56.931))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.4133333F, "Pow(1-_.t15,3)*Vector2(85.724,56.931)+(3*Square(1-_.t15)*_.t15*Vector2(85.737,57.229))+(3*(1-_.t15)*Square(_.t15)*Vector2(85.716,57.512))+(Pow(_.t15,3)*Vector2(85.725,57.788))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.42666665F, "Pow(1-_.t15,3)*Vector2(85.725,57.788)+(3*Square(1-_.t15)*_.t15*Vector2(85.734,58.064))+(3*(1-_.t15)*Square(_.t15)*Vector2(85.733,58.327))+(Pow(_.t15,3)*Vector2(85.78,58.588))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.43999997F, "Pow(1-_.t16,3)*Vector2(85.78,58.588)+(3*Square(1-_.t16)*_.t16*Vector2(85.827,58.849))+(3*(1-_.t16)*Square(_.t16)*Vector2(85.908,59.11))+(Pow(_.t16,3)*Vector2(86.007,59.356))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.45333332F, "Pow(1-_.t16,3)*Vector2(86.007,59.356)+(3*Square(1-_.t16)*_.t16*Vector2(86.106,59.602))+(3*(1-_.t16)*Square(_.t16)*Vector2(86.232,59.842))+(Pow(_.t16,3)*Vector2(86.372,60.065))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.46666664F, "Pow(1-_.t17,3)*Vector2(86.372,60.065)+(3*Square(1-_.t17)*_.t17*Vector2(86.512,60.288))+(3*(1-_.t17)*Square(_.t17)*Vector2(86.674,60.5))+(Pow(_.t17,3)*Vector2(86.844,60.693))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.47999996F, "Pow(1-_.t17,3)*Vector2(86.844,60.693)+(3*Square(1-_.t17)*_.t17*Vector2(87.014,60.886))+(3*(1-_.t17)*Square(_.t17)*Vector2(87.201,61.065))+(Pow(_.t17,3)*Vector2(87.39,61.222))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.4933333F, "Pow(1-_.t18,3)*Vector2(87.39,61.222)+(3*Square(1-_.t18)*_.t18*Vector2(87.579,61.379))+(3*(1-_.t18)*Square(_.t18)*Vector2(87.78,61.518))+(Pow(_.t18,3)*Vector2(87.978,61.635))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.5066666F, "Pow(1-_.t18,3)*Vector2(87.978,61.635)+(3*Square(1-_.t18)*_.t18*Vector2(88.17599,61.752))+(3*(1-_.t18)*Square(_.t18)*Vector2(88.382,61.849))+(Pow(_.t18,3)*Vector2(88.58,61.921))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.5199999F, "Pow(1-_.t19,3)*Vector2(88.58,61.921)+(3*Square(1-_.t19)*_.t19*Vector2(88.778,61.993))+(3*(1-_.t19)*Square(_.t19)*Vector2(88.978,62.044))+(Pow(_.t19,3)*Vector2(89.167,62.07))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.5333333F, "Pow(1-_.t19,3)*Vector2(89.167,62.07)+(3*Square(1-_.t19)*_.t19*Vector2(89.356,62.096))+(3*(1-_.t19)*Square(_.t19)*Vector2(89.541,62.099))+(Pow(_.t19,3)*Vector2(89.712,62.078))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.5466666F, "Pow(1-_.t20,3)*Vector2(89.712,62.078)+(3*Square(1-_.t20)*_.t20*Vector2(89.883,62.057))+(3*(1-_.t20)*Square(_.t20)*Vector2(90.04601,62.01))+(Pow(_.t20,3)*Vector2(90.191,61.941))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.55999994F, "Pow(1-_.t20,3)*Vector2(90.191,61.941)+(3*Square(1-_.t20)*_.t20*Vector2(90.336,61.872))+(3*(1-_.t20)*Square(_.t20)*Vector2(90.469,61.779))+(Pow(_.t20,3)*Vector2(90.581,61.664))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.57333326F, "Pow(1-_.t21,3)*Vector2(90.581,61.664)+(3*Square(1-_.t21)*_.t21*Vector2(90.693,61.549))+(3*(1-_.t21)*Square(_.t21)*Vector2(90.789,61.409))+(Pow(_.t21,3)*Vector2(90.862,61.25))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.5866666F, "Pow(1-_.t21,3)*Vector2(90.862,61.25)+(3*Square(1-_.t21)*_.t21*Vector2(90.935,61.091))+(3*(1-_.t21)*Square(_.t21)*Vector2(90.989,60.909))+(Pow(_.t21,3)*Vector2(91.017,60.71))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.59999996F, "Pow(1-_.t22,3)*Vector2(91.017,60.71)+(3*Square(1-_.t22)*_.t22*Vector2(91.045,60.511))+(3*(1-_.t22)*Square(_.t22)*Vector2(91.052,60.292))+(Pow(_.t22,3)*Vector2(91.031,60.058))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.6133333F, "Pow(1-_.t22,3)*Vector2(91.031,60.058)+(3*Square(1-_.t22)*_.t22*Vector2(91.00999,59.824))+(3*(1-_.t22)*Square(_.t22)*Vector2(90.965,59.571))+(Pow(_.t22,3)*Vector2(90.892,59.309))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.6266666F, "Pow(1-_.t23,3)*Vector2(90.892,59.309)+(3*Square(1-_.t23)*_.t23*Vector2(90.819,59.047))+(3*(1-_.t23)*Square(_.t23)*Vector2(90.72,58.769))+(Pow(_.t23,3)*Vector2(90.593,58.487))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.6399999F, "Pow(1-_.t23,3)*Vector2(90.593,58.487)+(3*Square(1-_.t23)*_.t23*Vector2(90.466,58.205))+(3*(1-_.t23)*Square(_.t23)*Vector2(90.313,57.909))+(Pow(_.t23,3)*Vector2(90.131,57.615))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.65333325F, "Pow(1-_.t24,3)*Vector2(90.131,57.615)+(3*Square(1-_.t24)*_.t24*Vector2(89.949,57.321))+(3*(1-_.t24)*Square(_.t24)*Vector2(89.739,57.019))+(Pow(_.t24,3)*Vector2(89.503,56.725))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.6666666F, "Pow(1-_.t24,3)*Vector2(89.503,56.725)+(3*Square(1-_.t24)*_.t24*Vector2(89.267,56.431))+(3*(1-_.t24)*Square(_.t24)*Vector2(89.003,56.132))+(Pow(_.t24,3)*Vector2(88.715,55.849))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.67999995F, "Pow(1-_.t25,3)*Vector2(88.715,55.849)+(3*Square(1-_.t25)*_.t25*Vector2(88.42699,55.566))+(3*(1-_.t25)*Square(_.t25)*Vector2(88.112,55.284))+(Pow(_.t25,3)*Vector2(87.775,55.025))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.69333327F, "Pow(1-_.t25,3)*Vector2(87.775,55.025)+(3*Square(1-_.t25)*_.t25*Vector2(87.438,54.766))+(3*(1-_.t25)*Square(_.t25)*Vector2(87.076,54.516))+(Pow(_.t25,3)*Vector2(86.696,54.297))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.7066666F, "Pow(1-_.t26,3)*Vector2(86.696,54.297)+(3*Square(1-_.t26)*_.t26*Vector2(86.316,54.078))+(3*(1-_.t26)*Square(_.t26)*Vector2(85.912,53.874))+(Pow(_.t26,3)*Vector2(85.495,53.711))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.71999997F, "Pow(1-_.t26,3)*Vector2(85.495,53.711)+(3*Square(1-_.t26)*_.t26*Vector2(85.078,53.548))+(3*(1-_.t26)*Square(_.t26)*Vector2(84.64,53.408))+(Pow(_.t26,3)*Vector2(84.195,53.319))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.7333333F, "Pow(1-_.t27,3)*Vector2(84.195,53.319)+(3*Square(1-_.t27)*_.t27*Vector2(83.75,53.23))+(3*(1-_.t27)*Square(_.t27)*Vector2(83.28799,53.172))+(Pow(_.t27,3)*Vector2(82.826,53.176))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.7466666F, "Pow(1-_.t27,3)*Vector2(82.826,53.176)+(3*Square(1-_.t27)*_.t27*Vector2(82.364,53.18))+(3*(1-_.t27)*Square(_.t27)*Vector2(81.883,53.259))+(Pow(_.t27,3)*Vector2(81.422,53.342))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.75999993F, "Pow(1-_.t28,3)*Vector2(81.422,53.342)+(3*Square(1-_.t28)*_.t28*Vector2(80.961,53.425))+(3*(1-_.t28)*Square(_.t28)*Vector2(80.494,53.566))+(Pow(_.t28,3)*Vector2(80.058,53.676))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.77333325F, "Pow(1-_.t28,3)*Vector2(80.058,53.676)+(3*Square(1-_.t28)*_.t28*Vector2(79.622,53.786))+(3*(1-_.t28)*Square(_.t28)*Vector2(79.19901,53.896))+(Pow(_.t28,3)*Vector2(78.803,54))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.78666663F, "Pow(1-_.t29,3)*Vector2(78.803,54)+(3*Square(1-_.t29)*_.t29*Vector2(78.407,54.104))+(3*(1-_.t29)*Square(_.t29)*Vector2(78.03,54.206))+(Pow(_.t29,3)*Vector2(77.684,54.299))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.79999995F, "Pow(1-_.t29,3)*Vector2(77.684,54.299)+(3*Square(1-_.t29)*_.t29*Vector2(77.338,54.392))+(3*(1-_.t29)*Square(_.t29)*Vector2(77.016,54.48))+(Pow(_.t29,3)*Vector2(76.728,54.556))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.8133333F, "Pow(1-_.t30,3)*Vector2(76.728,54.556)+(3*Square(1-_.t30)*_.t30*Vector2(76.43999,54.632))+(3*(1-_.t30)*Square(_.t30)*Vector2(76.181,54.701))+(Pow(_.t30,3)*Vector2(75.958,54.755))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.8266666F, "Pow(1-_.t30,3)*Vector2(75.958,54.755)+(3*Square(1-_.t30)*_.t30*Vector2(75.735,54.809))+(3*(1-_.t30)*Square(_.t30)*Vector2(75.543,54.854))+(Pow(_.t30,3)*Vector2(75.391,54.881))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.8399999F, "Pow(1-_.t31,3)*Vector2(75.391,54.881)+(3*Square(1-_.t31)*_.t31*Vector2(75.239,54.908))+(3*(1-_.t31)*Square(_.t31)*Vector2(75.122,54.923))+(Pow(_.t31,3)*Vector2(75.045,54.918))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.8533333F, "Pow(1-_.t31,3)*Vector2(75.045,54.918)+(3*Square(1-_.t31)*_.t31*Vector2(74.96799,54.913))+(3*(1-_.t31)*Square(_.t31)*Vector2(74.929,54.894))+(Pow(_.t31,3)*Vector2(74.931,54.854))", StepThenHoldEasingFunction());
                // This segment starts at x = 74.931, the smallest segment endpoint on the path,
                // reached at 0.85333 at the end of the t31 pair. From here the path heads back to
                // larger x.
                result.InsertExpressionKeyFrame(0.8666666F, "Pow(1-_.t32,3)*Vector2(74.931,54.854)+(3*Square(1-_.t32)*_.t32*Vector2(74.933,54.814))+(3*(1-_.t32)*Square(_.t32)*Vector2(74.973,54.756))+(Pow(_.t32,3)*Vector2(75.055,54.677))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.87999994F, "Pow(1-_.t32,3)*Vector2(75.055,54.677)+(3*Square(1-_.t32)*_.t32*Vector2(75.137,54.598))+(3*(1-_.t32)*Square(_.t32)*Vector2(75.25999,54.499))+(Pow(_.t32,3)*Vector2(75.422,54.378))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.89333326F, "Pow(1-_.t33,3)*Vector2(75.422,54.378)+(3*Square(1-_.t33)*_.t33*Vector2(75.584,54.257))+(3*(1-_.t33)*Square(_.t33)*Vector2(75.787,54.115))+(Pow(_.t33,3)*Vector2(76.028,53.95))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.90666664F, "Pow(1-_.t33,3)*Vector2(76.028,53.95)+(3*Square(1-_.t33)*_.t33*Vector2(76.269,53.785))+(3*(1-_.t33)*Square(_.t33)*Vector2(76.55099,53.598))+(Pow(_.t33,3)*Vector2(76.867,53.388))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.91999996F, "Pow(1-_.t34,3)*Vector2(76.867,53.388)+(3*Square(1-_.t34)*_.t34*Vector2(77.183,53.178))+(3*(1-_.t34)*Square(_.t34)*Vector2(77.54,52.946))+(Pow(_.t34,3)*Vector2(77.927,52.692))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.9333333F, "Pow(1-_.t34,3)*Vector2(77.927,52.692)+(3*Square(1-_.t34)*_.t34*Vector2(78.314,52.438))+(3*(1-_.t34)*Square(_.t34)*Vector2(78.73901,52.161))+(Pow(_.t34,3)*Vector2(79.189,51.864))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.9466666F, "Pow(1-_.t35,3)*Vector2(79.189,51.864)+(3*Square(1-_.t35)*_.t35*Vector2(79.639,51.567))+(3*(1-_.t35)*Square(_.t35)*Vector2(80.125,51.247))+(Pow(_.t35,3)*Vector2(80.63,50.909))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.9599999F, "Pow(1-_.t35,3)*Vector2(80.63,50.909)+(3*Square(1-_.t35)*_.t35*Vector2(81.13499,50.571))+(3*(1-_.t35)*Square(_.t35)*Vector2(81.67101,50.212))+(Pow(_.t35,3)*Vector2(82.219,49.838))", StepThenHoldEasingFunction());
                result.InsertExpressionKeyFrame(0.9733333F, "Pow(1-_.t36,3)*Vector2(82.219,49.838)+(3*Square(1-_.t36)*_.t36*Vector2(82.767,49.464))+(3*(1-_.t36)*Square(_.t36)*Vector2(83.341,49.07))+(Pow(_.t36,3)*Vector2(83.919,48.665))", StepThenHoldEasingFunction());
                // Last curve segment, ending at (85.688, 47.41) at frame 74 (progress 0.98667).
                result.InsertExpressionKeyFrame(0.9866666F, "Pow(1-_.t36,3)*Vector2(83.919,48.665)+(3*Square(1-_.t36)*_.t36*Vector2(84.497,48.26))+(3*(1-_.t36)*Square(_.t36)*Vector2(85.39301,47.619))+(Pow(_.t36,3)*Vector2(85.688,47.41))", StepThenHoldEasingFunction());
                // Plain keyframe that fixes the end point once t36's curve is done. The Offset
                // then holds (85.688, 47.41) through progress 1 and no longer depends on t36.
                result.InsertKeyFrame(0.9866667F, new Vector2(85.688F, 47.410F), StepThenHoldEasingFunction());
                return result;
            }

            /// <summary>
            /// Starts all 38 animations, each paused and bound to the root's Progress. It needs the
            /// tree built by the constructor. Calling it again builds new keyframe objects and
            /// starts them on the same properties, replacing the running ones.
            /// </summary>
            public void CreateAnimations()
            {
                // The container's Offset is the only visible property animated here. The t
                // animations below exist only to feed its expressions.
                StartProgressBoundAnimation(_containerShape, "Offset", OffsetVector2Animation(), RootProgress());
                // Each tN animation targets the same-named property inserted in Root(), and these
                // names must match that list.
                StartProgressBoundAnimation(_root.Properties, "t0", t0ScalarAnimation_0_to_1(), RootProgress());
                StartProgressBoundAnimation(_root.Properties, "t1", t1ScalarAnimation_0_to_1(), RootProgress());
                StartProgressBoundAnimation(_root.Properties, "t2", t2ScalarAnimation_0_to_1(), RootProgress());
                StartProgressBoundAnimation(_root.Properties, "t3", t3ScalarAnimation_0_to_1(), RootProgress());
                StartProgressBoundAnimation(_root.Properties, "t4", t4ScalarAnimation_0_to_1(), RootProgress());
                StartProgressBoundAnimation(_root.Properties, "t5", t5ScalarAnimation_0_to_1(), RootProgress());
                StartProgressBoundAnimation(_root.Properties, "t6", t6ScalarAnimation_0_to_1(), RootProgress());
                StartProgressBoundAnimation(_root.Properties, "t7", t7ScalarAnimation_0_to_1(), RootProgress());
                StartProgressBoundAnimation(_root.Properties, "t8", t8ScalarAnimation_0_to_1(), RootProgress());
                StartProgressBoundAnimation(_root.Properties, "t9", t9ScalarAnimation_0_to_1(), RootProgress());
                StartProgressBoundAnimation(_root.Properties, "t10", t10ScalarAnimation_0_to_1(), RootProgress());
                StartProgressBoundAnimation(_root.Properties, "t11", t11ScalarAnimation_0_to_1(), RootProgress());
                StartProgressBoundAnimation(_root.Properties, "t12", t12ScalarAnimation_0_to_1(), RootProgress());
                StartProgressBoundAnimation(_root.Properties, "t13", t13ScalarAnimation_0_to_1(), RootProgress());
                StartProgressBoundAnimation(_root.Properties, "t14", t14ScalarAnimation_0_to_1(), RootProgress());
                StartProgressBoundAnimation(_root.Properties, "t15", t15ScalarAnimation_0_to_1(), RootProgress());
                StartProgressBoundAnimation(_root.Properties, "t16", t16ScalarAnimation_0_to_1(), RootProgress());
                StartProgressBoundAnimation(_root.Properties, "t17", t17ScalarAnimation_0_to_1(), RootProgress());
                StartProgressBoundAnimation(_root.Properties, "t18", t18ScalarAnimation_0_to_1(), RootProgress());
                StartProgressBoundAnimation(_root.Properties, "t19", t19ScalarAnimation_0_to_1(), RootProgress());
                StartProgressBoundAnimation(_root.Properties, "t20", t20ScalarAnimation_0_to_1(), RootProgress());
                StartProgressBoundAnimation(_root.Properties, "t21", t21ScalarAnimation_0_to_1(), RootProgress());
                StartProgressBoundAnimation(_root.Properties, "t22", t22ScalarAnimation_0_to_1(), RootProgress());
                StartProgressBoundAnimation(_root.Properties, "t23", t23ScalarAnimation_0_to_1(), RootProgress());
                StartProgressBoundAnimation(_root.Properties, "t24", t24ScalarAnimation_0_to_1(), RootProgress());
                StartProgressBoundAnimation(_root.Properties, "t25", t25ScalarAnimation_0_to_1(), RootProgress());
                StartProgressBoundAnimation(_root.Properties, "t26", t26ScalarAnimation_0_to_1(), RootProgress());
                StartProgressBoundAnimation(_root.Properties, "t27", t27ScalarAnimation_0_to_1(), RootProgress());
                StartProgressBoundAnimation(_root.Properties, "t28", t28ScalarAnimation_0_to_1(), RootProgress());
                StartProgressBoundAnimation(_root.Properties, "t29", t29ScalarAnimation_0_to_1(), RootProgress());
                StartProgressBoundAnimation(_root.Properties, "t30", t30ScalarAnimation_0_to_1(), RootProgress());
                StartProgressBoundAnimation(_root.Properties, "t31", t31ScalarAnimation_0_to_1(), RootProgress());
                StartProgressBoundAnimation(_root.Properties, "t32", t32ScalarAnimation_0_to_1(), RootProgress());
                StartProgressBoundAnimation(_root.Properties, "t33", t33ScalarAnimation_0_to_1(), RootProgress());
                StartProgressBoundAnimation(_root.Properties, "t34", t34ScalarAnimation_0_to_1(), RootProgress());
                StartProgressBoundAnimation(_root.Properties, "t35", t35ScalarAnimation_0_to_1(), RootProgress());
                StartProgressBoundAnimation(_root.Properties, "t36", t36ScalarAnimation_0_to_1(), RootProgress());
            }

            /// <summary>
            /// Stops the same 38 animations that CreateAnimations started. The tree is left in
            /// place, so CreateAnimations can run on it again.
            /// </summary>
            public void DestroyAnimations()
            {
                // Relies on the tree from the constructor: _containerShape and _root are
                // dereferenced here without checks.
                _containerShape.StopAnimation("Offset");
                _root.Properties.StopAnimation("t0");
                _root.Properties.StopAnimation("t1");
                _root.Properties.StopAnimation("t2");
                _root.Properties.StopAnimation("t3");
                _root.Properties.StopAnimation("t4");
                _root.Properties.StopAnimation("t5");
                _root.Properties.StopAnimation("t6");
                _root.Properties.StopAnimation("t7");
                _root.Properties.StopAnimation("t8");
                _root.Properties.StopAnimation("t9");
                _root.Properties.StopAnimation("t10");
                _root.Properties.StopAnimation("t11");
                _root.Properties.StopAnimation("t12");
                _root.Properties.StopAnimation("t13");
                _root.Properties.StopAnimation("t14");
                _root.Properties.StopAnimation("t15");
                _root.Properties.StopAnimation("t16");
                _root.Properties.StopAnimation("t17");
                _root.Properties.StopAnimation("t18");
                _root.Properties.StopAnimation("t19");
                _root.Properties.StopAnimation("t20");
                _root.Properties.StopAnimation("t21");
                _root.Properties.StopAnimation("t22");
                _root.Properties.StopAnimation("t23");
                _root.Properties.StopAnimation("t24");
                _root.Properties.StopAnimation("t25");
                _root.Properties.StopAnimation("t26");
                _root.Properties.StopAnimation("t27");
                _root.Properties.StopAnimation("t28");
                _root.Properties.StopAnimation("t29");
                _root.Properties.StopAnimation("t30");
                _root.Properties.StopAnimation("t31");
                _root.Properties.StopAnimation("t32");
                _root.Properties.StopAnimation("t33");
                _root.Properties.StopAnimation("t34");
                _root.Properties.StopAnimation("t35");
                _root.Properties.StopAnimation("t36");
            }
        }
    }
}
