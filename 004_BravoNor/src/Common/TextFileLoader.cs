/*
 * A base for text file loaders. It stores Text and exposes a success signal and a string-carrying
 * failure signal that subclasses implementing LoadFile can dispatch.
 */
using System;
using strange.extensions.signal.impl;

namespace BravoNor.Common
{
	public abstract class TextFileLoader
	{
		/// <summary>
		/// Null until a subclass assigns it.
		/// </summary>
		protected string Text;
		protected readonly Signal SuccessSignal = new Signal();
		protected readonly Signal<String> FailureSignal = new Signal<String>();

		protected TextFileLoader()
		{
		}

		public virtual string GetText()
		{
			return Text;
		}

		public virtual Signal GetSuccessSignal()
		{
			return SuccessSignal;
		}

		public virtual Signal<String> GetFailureSignal()
		{
			return FailureSignal;
		}

		public abstract void LoadFile(string path);
	}
}
