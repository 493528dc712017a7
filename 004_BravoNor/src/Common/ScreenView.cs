/*
 * Gives screen views a typed context. The loadable screen passes an untyped object through
 * SetContext, and ScreenView<T> casts it to T and stores it along with the screen for subclasses.
 */
using strange.extensions.mediation.impl;

namespace BravoNor.Common
{
    public abstract class ScreenViewBase : View
    {
        protected ScreenViewBase() { }

        public abstract void SetLoadableScreen(PrefabListLoadableScreenWithContext screen);
        public abstract void SetContext(object context);
    }

    public class ScreenView<T> : ScreenViewBase
    {
        protected PrefabListLoadableScreenWithContext LoadableScreen;
        protected T Context;

        public override void SetLoadableScreen(PrefabListLoadableScreenWithContext screen)
        {
            LoadableScreen = screen;
        }

        public override void SetContext(object context)
        {
            // The cast throws when the object is not a T; a null context works only for a
            // reference or nullable T.
            Context = (T)context;
        }

        public T GetContext()
        {
            return Context;
        }

        public PrefabListLoadableScreenWithContext GetLoadableScreen()
        {
            return LoadableScreen;
        }
    }
}
