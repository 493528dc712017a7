/*
 * Wraps LeanTween's static tween calls in instance methods that forward their arguments unchanged
 * and return LeanTween's LTDescr. Callers can use the shared instance from GetInstance or create
 * their own, since the constructor is public. Only DelayedCall(float, Action) is virtual, so that
 * overload is the only one a subclass can replace.
 */
using UnityEngine;

namespace BravoNor.Utilities {
    public class TweenFactory {
        /// <summary>
        /// Shared instance, created on the first GetInstance call.
        /// </summary>
        private static TweenFactory Instance;

        public TweenFactory() { }

        /// <summary>
        /// Creates the instance on first use and returns that same one afterward; instances made
        /// with new stay separate from it.
        /// </summary>
        public static TweenFactory GetInstance()
        {
            if (Instance == null) {
                Instance = new TweenFactory();
            }

            return Instance;
        }

        /// <summary>
        /// Tweens the GameObject's alpha to the target over time seconds; the returned LTDescr lets
        /// callers chain further settings.
        /// </summary>
        public LTDescr Alpha(GameObject gameObject, float to, float time) {
            return LeanTween.alpha(gameObject, to, time);
        }

        /// <summary>
        /// Same alpha tween, aimed at an LTRect, LeanTween's GUI rectangle type, instead of a
        /// GameObject.
        /// </summary>
        public LTDescr Alpha(LTRect ltRect, float to, float time) {
            return LeanTween.alpha(ltRect, to, time);
        }

        /// <summary>
        /// Forwards to LeanTween.alphaVertex, the vertex-colour counterpart of Alpha.
        /// </summary>
        public LTDescr AlphaVertex(GameObject gameObject, float to, float time) {
            return LeanTween.alphaVertex(gameObject, to, time);
        }

        public LTDescr Color(GameObject gameObject, Color to, float time) {
            return LeanTween.color(gameObject, to, time);
        }

        /// <summary>
        /// A subclass override changes only this plain delayed call; the other DelayedCall
        /// overloads still go straight to LeanTween.
        /// </summary>
        public virtual LTDescr DelayedCall(float delayTime, System.Action callback) {
            return LeanTween.delayedCall(delayTime, callback);
        }

        /// <summary>
        /// Takes a callback with an object parameter; LeanTween decides which value is passed.
        /// </summary>
        public LTDescr DelayedCall(float delayTime, System.Action<object> callback) {
            return LeanTween.delayedCall(delayTime, callback);
        }

        /// <summary>
        /// These overloads attach the delayed call to the given GameObject instead of to none.
        /// </summary>
        public LTDescr DelayedCall(GameObject gameObject, float delayTime, System.Action callback) {
            return LeanTween.delayedCall(gameObject, delayTime, callback);
        }

        public LTDescr DelayedCall(GameObject gameObject, float delayTime, System.Action<object> callback) {
            return LeanTween.delayedCall(gameObject, delayTime, callback);
        }

        public LTDescr DelayedSound(AudioClip audio, Vector3 pos, float volume) {
            return LeanTween.delayedSound(audio, pos, volume);
        }

        public LTDescr DelayedSound(GameObject gameObject, AudioClip audio, Vector3 pos, float volume) {
            return LeanTween.delayedSound(gameObject, audio, pos, volume);
        }

        /// <summary>
        /// Fetches the LTDescr of an existing tween by the unique id LeanTween gave it.
        /// </summary>
        public LTDescr Description(int uniqueId) {
            return LeanTween.description(uniqueId);
        }

        public LTDescr DestroyAfter(LTRect rect, float delayTime) {
            return LeanTween.destroyAfter(rect, delayTime);
        }

        /// <summary>
        /// Vector2 and Vector3 targets are single world-space destinations; the array overload
        /// passes LeanTween a sequence of points.
        /// </summary>
        public LTDescr Move(GameObject gameObject, Vector2 to, float time) {
            return LeanTween.move(gameObject, to, time);
        }

        public LTDescr Move(GameObject gameObject, Vector3 to, float time) {
            return LeanTween.move(gameObject, to, time);
        }

        public LTDescr Move(GameObject gameObject, Vector3[] to, float time) {
            return LeanTween.move(gameObject, to, time);
        }

        public LTDescr Move(LTRect ltRect, Vector2 to, float time) {
            return LeanTween.move(ltRect, to, time);
        }

        /// <summary>
        /// Local variants work on the position relative to the parent instead of world space.
        /// </summary>
        public LTDescr MoveLocal(GameObject gameObject, Vector3 to, float time) {
            return LeanTween.moveLocal(gameObject, to, time);
        }

        public LTDescr MoveLocal(GameObject gameObject, Vector3[] to, float time) {
            return LeanTween.moveLocal(gameObject, to, time);
        }

        /// <summary>
        /// Single-axis moves change only that local coordinate and leave the other two alone.
        /// </summary>
        public LTDescr MoveLocalX(GameObject gameObject, float to, float time) {
            return LeanTween.moveLocalX(gameObject, to, time);
        }

        public LTDescr MoveLocalY(GameObject gameObject, float to, float time) {
            return LeanTween.moveLocalY(gameObject, to, time);
        }

        public LTDescr MoveLocalZ(GameObject gameObject, float to, float time) {
            return LeanTween.moveLocalZ(gameObject, to, time);
        }

        public LTDescr MoveMargin(LTRect ltRect, Vector2 to, float time) {
            return LeanTween.moveMargin(ltRect, to, time);
        }

        /// <summary>
        /// Spline variants hand the points to LeanTween's spline movement, in world or local space.
        /// </summary>
        public LTDescr MoveSpline(GameObject gameObject, Vector3[] to, float time) {
            return LeanTween.moveSpline(gameObject, to, time);
        }

        public LTDescr MoveSplineLocal(GameObject gameObject, Vector3[] to, float time) {
            return LeanTween.moveSplineLocal(gameObject, to, time);
        }

        public LTDescr MoveX(GameObject gameObject, float to, float time) {
            return LeanTween.moveX(gameObject, to, time);
        }

        public LTDescr MoveY(GameObject gameObject, float to, float time) {
            return LeanTween.moveY(gameObject, to, time);
        }

        public LTDescr MoveZ(GameObject gameObject, float to, float time) {
            return LeanTween.moveZ(gameObject, to, time);
        }

        /// <summary>
        /// Rotates to the given Euler angles; the LTRect overload takes one angle because a GUI
        /// rect turns in a single plane.
        /// </summary>
        public LTDescr Rotate(GameObject gameObject, Vector3 to, float time) {
            return LeanTween.rotate(gameObject, to, time);
        }

        public LTDescr Rotate(LTRect ltRect, float to, float time) {
            return LeanTween.rotate(ltRect, to, time);
        }

        /// <summary>
        /// Turns by add degrees about axis instead of toward an absolute angle; the local form uses
        /// local axes.
        /// </summary>
        public LTDescr RotateAround(GameObject gameObject, Vector3 axis, float add, float time) {
            return LeanTween.rotateAround(gameObject, axis, add, time);
        }

        public LTDescr RotateAroundLocal(GameObject gameObject, Vector3 axis, float add, float time) {
            return LeanTween.rotateAroundLocal(gameObject, axis, add, time);
        }

        public LTDescr RotateLocal(GameObject gameObject, Vector3 to, float time) {
            return LeanTween.rotateLocal(gameObject, to, time);
        }

        public LTDescr RotateX(GameObject gameObject, float to, float time) {
            return LeanTween.rotateX(gameObject, to, time);
        }

        public LTDescr RotateY(GameObject gameObject, float to, float time) {
            return LeanTween.rotateY(gameObject, to, time);
        }

        public LTDescr RotateZ(GameObject gameObject, float to, float time) {
            return LeanTween.rotateZ(gameObject, to, time);
        }

        /// <summary>
        /// The LTRect overload scales a GUI rect with a Vector2 instead of a GameObject's 3D scale.
        /// </summary>
        public LTDescr Scale(GameObject gameObject, Vector3 to, float time) {
            return LeanTween.scale(gameObject, to, time);
        }

        public LTDescr Scale(LTRect ltRect, Vector2 to, float time) {
            return LeanTween.scale(ltRect, to, time);
        }

        /// <summary>
        /// Single-axis scale changes one component, e.g. ScaleX to 2 ends (1,1,1) at (2,1,1).
        /// </summary>
        public LTDescr ScaleX(GameObject gameObject, float to, float time) {
            return LeanTween.scaleX(gameObject, to, time);
        }

        public LTDescr ScaleY(GameObject gameObject, float to, float time) {
            return LeanTween.scaleY(gameObject, to, time);
        }

        public LTDescr ScaleZ(GameObject gameObject, float to, float time) {
            return LeanTween.scaleZ(gameObject, to, time);
        }

        /// <summary>
        /// Value overloads tween a colour, number or vector from one value to another and report
        /// each step through callOnUpdate; the GameObject only owns the tween.
        /// </summary>
        public LTDescr Value(GameObject gameObject, System.Action<Color> callOnUpdate, Color from, Color to, float time) {
            return LeanTween.value(gameObject, callOnUpdate, from, to, time);
        }

        public LTDescr Value(GameObject gameObject, System.Action<float, object> callOnUpdate, float from, float to, float time) {
            return LeanTween.value(gameObject, callOnUpdate, from, to, time);
        }

        public LTDescr Value(GameObject gameObject, System.Action<float> callOnUpdate, float from, float to, float time) {
            return LeanTween.value(gameObject, callOnUpdate, from, to, time);
        }

        public LTDescr Value(GameObject gameObject, System.Action<Vector3> callOnUpdate, Vector3 from, Vector3 to, float time) {
            return LeanTween.value(gameObject, callOnUpdate, from, to, time);
        }

        /// <summary>
        /// These overloads take no callback, so the returned LTDescr is the only handle on the
        /// tween.
        /// </summary>
        public LTDescr Value(GameObject gameObject, Color from, Color to, float time) {
            return LeanTween.value(gameObject, from, to, time);
        }

        public LTDescr Value(GameObject gameObject, float from, float to, float time) {
            return LeanTween.value(gameObject, from, to, time);
        }

        public LTDescr Value(GameObject gameObject, Vector2 from, Vector2 to, float time) {
            return LeanTween.value(gameObject, from, to, time);
        }

        public LTDescr Value(GameObject gameObject, Vector3 from, Vector3 to, float time) {
            return LeanTween.value(gameObject, from, to, time);
        }
    }
}
