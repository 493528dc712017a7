/*
 * Chooses the TextFileLoader implementation by platform. Android gets the web loader and every
 * other platform gets the file-system loader. The DefineReader is stored at construction and
 * checked when BindInjections runs.
 */
using BravoNor.Common;
using strange.extensions.injector.api;

namespace BravoNor.Application
{
	public class TextFileLoaderBinder : MvcsContextBinder
	{
		private readonly DefineReader DefineReader;

		public TextFileLoaderBinder(DefineReader defineReader)
		{
			DefineReader = defineReader;
		}

		public static TextFileLoaderBinder GetInstance(DefineReader defineReader)
		{
			return new TextFileLoaderBinder(defineReader);
		}

		public override void BindInjections(IInjectionBinder injectionBinder)
		{
			// The binding is created first and given its target afterwards.
			var binding = injectionBinder.Bind<TextFileLoader>();
			SetBinding(binding, DefineReader);
		}

		private static void SetBinding(IInjectionBinding binding, DefineReader defineReader)
		{
			if (defineReader.IsAndroid())
			{
				binding.To<WebTextFileLoader>();
			}
			else
			{
				binding.To<FileSystemTextFileLoader>();
			}
		}
	}
}
