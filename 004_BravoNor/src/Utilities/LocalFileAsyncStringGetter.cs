/*
 * Base for string getters that read a local text file. Subclasses supply the path, and GetString
 * subscribes to the loader's success and failure signals before starting the load. It then reports
 * (true, text) or (false, null) through the callback.
 */
using System;
using BravoNor.Core.Utilities;
using UnityEngine;
using BravoNor.Common;

namespace BravoNor.Utilities
{
    public abstract class LocalFileAsyncStringGetter : AsyncStringGetter
    {
        [Inject]
        public TextFileLoader TextFileLoader { private get; set; }

        public abstract String PathForTextFile();

        public void GetString(Action<bool, string> onCompletion)
        {
            var sourceFilePath = PathForTextFile();
            // Listeners are attached before LoadFile, so a load that finishes right away still
            // reaches them.
            TextFileLoader.GetSuccessSignal().AddListener (() => HandleTextFileLoadSuccess(onCompletion));
            TextFileLoader.GetFailureSignal().AddListener ((failureReason) => HandleTextFileLoadFailure(sourceFilePath, failureReason, onCompletion));

            TextFileLoader.LoadFile (sourceFilePath);
        }

        private void HandleTextFileLoadFailure(string sourceFilePath, string failureReason, Action<bool, string> onCompletion)
        {
            Debug.Log("Failed to load file: " + sourceFilePath + " failureReason: " + failureReason);
            onCompletion(false, null);
        }

        private void HandleTextFileLoadSuccess(Action<bool, string> onCompletion)
        {
            onCompletion(true, TextFileLoader.GetText());
        }
    }
}
