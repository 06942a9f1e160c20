/*
 * Builds a 110 by 110 loading spinner with the composition API: a white ring and a small white dot
 * that circles its center. The outer class builds a new visual on each TryCreateAnimatedVisual
 * call and keeps the latest one, so StopAnimatedVisual can halt it. The inner class builds its
 * shape tree in its constructor. CreateAnimations then attaches a paused rotation whose progress
 * follows the root's Progress property, so the player drives the spin by writing Progress from 0
 * to 1.
 */
using Microsoft.UI.Composition;
using Microsoft.UI.Xaml.Controls;
using System;
using System.Collections.Generic;
using System.Numerics;
using Windows.UI;

namespace AnimatedVisuals
{
    public sealed class Loading_dark : IAnimatedVisualSource
    {
        /// <summary>
        /// Holds only the most recent visual, because each create call replaces it. It is null
        /// until a create call has run, and StopAnimatedVisual depends on it.
        /// </summary>
        internal Loading_dark_AnimatedVisual _loading_dark_AnimatedVisual;

        public IAnimatedVisual TryCreateAnimatedVisual(Compositor compositor)
        {
            object winObject = null;
            // The diagnostics out value is discarded; the overload below always sets it to null.
            return TryCreateAnimatedVisual(compositor, out winObject);
        }
        public IAnimatedVisual TryCreateAnimatedVisual(Compositor compositor, out object diagnostics)
        {
            diagnostics = null;
            // Animations are attached only after construction, because CreateAnimations uses the
            // container shape that the constructor's Root call builds.
            _loading_dark_AnimatedVisual = new Loading_dark_AnimatedVisual(compositor);
            _loading_dark_AnimatedVisual.CreateAnimations();
            return _loading_dark_AnimatedVisual;
        }

        public void StopAnimatedVisual()
        {
            _loading_dark_AnimatedVisual.DestroyAnimations();
        }

        

        // Lottie property accessors.
        public double FrameCount => 48;
        /// <summary>
        /// 48 frames at 60 frames per second give 0.8 s, which matches the 8,000,000 ticks (100 ns
        /// each) of c_durationTicks.
        /// </summary>
        public double Framerate => 60;
        public TimeSpan Duration => TimeSpan.FromTicks(c_durationTicks);
        /// <summary>
        /// Maps a frame onto the 0..1 progress scale: frame 24 gives 0.5 and frame 48 gives 1.
        /// </summary>
        public double FrameToProgress(double frameNumber) => frameNumber / 48;
        public IReadOnlyDictionary<string, double> Markers => new Dictionary<string, double>();
        public void SetColorProperty(string propertyName, Color value)
        {
        }
        public void SetScalarProperty(string propertyName, double value)
        {
        }
        internal const long c_durationTicks = 8000000L;

        public sealed class Loading_dark_AnimatedVisual : IAnimatedVisual2
        {
            /// <summary>
            /// Repeats the outer duration so the key frame animations built here span the same 0.8
            /// s.
            /// </summary>
            const long c_durationTicks = 8000000L;
            readonly Compositor _c;
            /// <summary>
            /// One expression animation, created in the constructor and shared by every
            /// BindProperty call.
            /// </summary>
            readonly ExpressionAnimation _reusableExpressionAnimation;
            CompositionColorBrush _colorBrush_White;
            CompositionContainerShape _containerShape;
            ContainerVisual _root;

            /// <summary>
            /// Starts an expression on the target's property with one named reference. Parameters
            /// are cleared first, so a reference from an earlier binding on the shared animation
            /// cannot carry over.
            /// </summary>
            void BindProperty(CompositionObject target, string animatedPropertyName, string expression, string referenceParameterName, CompositionObject referencedObject)
            {
                _reusableExpressionAnimation.ClearAllParameters();
                _reusableExpressionAnimation.Expression = expression;
                _reusableExpressionAnimation.SetReferenceParameter(referenceParameterName, referencedObject);

                target.StartAnimation(animatedPropertyName, _reusableExpressionAnimation);
            }
            /// <summary>
            /// Creates a key frame animation spanning the full 0.8 s and inserts its first key
            /// frame; callers insert the rest.
            /// </summary>
            ScalarKeyFrameAnimation CreateScalarKeyFrameAnimation(float initialProgress, float initialValue, CompositionEasingFunction initialEasingFunction)
            {
                var result = _c.CreateScalarKeyFrameAnimation();
                result.Duration = TimeSpan.FromTicks(c_durationTicks);
                result.InsertKeyFrame(initialProgress, initialValue, initialEasingFunction);
                return result;
            }
            CompositionSpriteShape CreateSpriteShape(CompositionGeometry geometry, Matrix3x2 transformMatrix)
            {
                var result = _c.CreateSpriteShape(geometry);
                result.TransformMatrix = transformMatrix;
                return result;
            }
            CompositionSpriteShape CreateSpriteShape(CompositionGeometry geometry, Matrix3x2 transformMatrix, CompositionBrush fillBrush)
            {
                var result = _c.CreateSpriteShape(geometry);
                result.TransformMatrix = transformMatrix;
                result.FillBrush = fillBrush;
                return result;
            }
            /// <summary>
            /// Created on first use and cached, so the ring's stroke and the dot's fill share one
            /// brush.
            /// </summary>
            CompositionColorBrush ColorBrush_White()
            {
                if (!(_colorBrush_White == null)) 
                    return _colorBrush_White;
                return _colorBrush_White = _c.CreateColorBrush(Color.FromArgb(255, 255, 255, 255));
            }
            CompositionContainerShape ContainerShape()
            {
                if (_containerShape != null)
                    return _containerShape;
                _containerShape = _c.CreateContainerShape();
                // The offset puts the container's origin at the visual's center (55,55), so
                // rotating the container swings its children around that center.
                _containerShape.Offset = new Vector2(55, 55);
                var shapes = _containerShape.Shapes;
                shapes.Add(SpriteShape_1());
                return _containerShape;
            }
            CompositionEllipseGeometry Ellipse_9p8()
            {
                var result = _c.CreateEllipseGeometry();
                result.Radius = new Vector2(9.8f, 9.8f);
                return result;
            }
            CompositionEllipseGeometry Ellipse_45()
            {
                var result = _c.CreateEllipseGeometry();
                result.Radius = new Vector2(45, 45);
                return result;
            }
            CompositionSpriteShape SpriteShape_0()
            {
                // The ring has radius 45 and is centered at (55,55). With a stroke of 10, its
                // outer edge reaches 50 units from the center, which stays inside the 110-unit
                // visual.
                var result = CreateSpriteShape(
                Ellipse_45(),
                new Matrix3x2(1, 0, 0, 1, 55, 55));
                result.StrokeBrush = ColorBrush_White();
                result.StrokeThickness = 10F;
                return result;
            }
            /// <summary>
            /// A filled dot of radius 9.8, moved 19 units left of the container origin, so it
            /// circles the center at a distance of 19 as the container turns.
            /// </summary>
            CompositionSpriteShape SpriteShape_1()
            {
                var result =
                CreateSpriteShape(
                Ellipse_9p8(),
                new Matrix3x2(1, 0, 0, 1, -19, 0),
                ColorBrush_White());
                return result;
            }
            ContainerVisual Root()
            {
                if (_root != null)
                    return _root;
                // The root is cached, so repeated calls and RootVisual return the same visual.
                // Progress starts at 0 and is the value that CreateAnimations binds to.
                var result = _root = _c.CreateContainerVisual();
                var resultProperties = result.Properties;
                resultProperties.InsertScalar("Progress", 0F);
                result.Children.InsertAtTop(ShapeVisual_0());
                return result;
            }
            ScalarKeyFrameAnimation RotationAngleInDegreesScalarAnimation_90_to_450()
            {
                // Rotates from 90 to 450 degrees, one full turn across the progress range. The
                // near-linear bezier puts it at roughly 270 degrees when progress is 0.5.
                var result = CreateScalarKeyFrameAnimation(0F, 90F, HoldThenStepEasingFunction());
                result.InsertKeyFrame(1F, 450, _c.CreateCubicBezierEasingFunction(new Vector2(0.167F, 0.167F), new Vector2(0.833F, 0.833F)));
                return result;
            }
            ShapeVisual ShapeVisual_0()
            {
                var result = _c.CreateShapeVisual();
                result.Size = new Vector2(110F, 110F);
                var shapes = result.Shapes;
                // The ring is added first and the dot's container second, so the dot draws above
                // the ring.
                shapes.Add(SpriteShape_0());
                shapes.Add(ContainerShape());
                return result;
            }
            StepEasingFunction HoldThenStepEasingFunction()
            {
                var result = _c.CreateStepEasingFunction();
                result.IsFinalStepSingleFrame = true;
                return result;
            }
            internal Loading_dark_AnimatedVisual(Compositor compositor)
            {
                _c = compositor;
                _reusableExpressionAnimation = compositor.CreateExpressionAnimation();
                // Builds the whole shape tree now, which also sets _containerShape for
                // CreateAnimations.
                Root();
            }
            

            public Visual RootVisual => _root;
            public TimeSpan Duration => TimeSpan.FromTicks(c_durationTicks);
            public Vector2 Size => new Vector2(110, 110);
            
            void IDisposable.Dispose()
            {
                _root?.Dispose();
            }
            public void CreateAnimations()
            {
                _containerShape.StartAnimation("RotationAngleInDegrees", RotationAngleInDegreesScalarAnimation_90_to_450());
                var _animationController = _containerShape.TryGetAnimationController("RotationAngleInDegrees");
                // The rotation is paused right after it starts, and its controller's Progress is
                // bound to the root's Progress. The angle therefore changes only when Progress is
                // written, not as time passes.
                _animationController.Pause();
                BindProperty(_animationController, "Progress", "_.Progress", "_", _root);
            }
            public void DestroyAnimations()
            {
                // Stops the rotation on the container shape that CreateAnimations animated.
                _containerShape.StopAnimation("RotationAngleInDegrees");
            }
        }
    }
}
