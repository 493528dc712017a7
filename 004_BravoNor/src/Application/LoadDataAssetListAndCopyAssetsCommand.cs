/*
 * Reads a JSON manifest of data asset names, then loads each named asset's text from its origin
 * path and writes it to its cache path, one asset at a time. Execute retains the command and hands
 * control to ListLoader. On success ListLoader stores the names and starts AssetLoader, which
 * walks AssetsToCopy by the shared Index until it runs past the end and then releases. Both steps
 * listen on the same TextFileLoader signals, so each step removes its listeners before the next
 * one begins or the command ends. A manifest failure is fatal, while a failing asset is only
 * logged and skipped.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using BravoNor.Utilities;
using JsonSerializer = BravoNor.Engine.Data.JsonClassDeserializationWrapper;
using BravoNor.Engine;

namespace BravoNor.Application
{
    // Loads a list of data asset names and then copies each one
    // to data cache path
    public class LoadDataAssetListAndCopyAssetsCommand : HeroesCommand
    {
        [Inject]
        public BravoNor.Common.TextFileLoader TextFileLoader { private get; set; }
        [Inject]
        public FileSystem FileSystem { private get; set; }
        [Inject]
        public FilePaths FilePaths { private get; set; }
        [Inject]
        public JsonSerializer JsonSerializer { private get; set; }
        [Inject]
        public FatalErrorSignal FatalErrorSignal { private get; set; }
        [Inject]
        public ChannelLogger Log { private get; set; }

        /// <summary>
        /// Replaced wholesale by the deserialized manifest; it stays empty if the manifest fails,
        /// and in that case step two is never started.
        /// </summary>
        protected List<string> AssetsToCopy = new List<string>();
        private readonly ListLoader StepOne = new ListLoader();
        private readonly AssetLoader StepTwo = new AssetLoader();
        /// <summary>
        /// Cursor into AssetsToCopy shared by the AssetLoader handlers; it starts at 0 and is
        /// advanced once per asset result, success or failure.
        /// </summary>
        private int Index;

        public override void Execute()
        {
            // Keeps the command alive across the asynchronous loads; the matching Release happens
            // when AssetLoader runs past the last asset.
            Retain();
            StartStepOne();
        }

        private void StartStepOne()
        {
            StepOne.Execute(this);
        }

        private void StartStepTwo()
        {
            StepTwo.Execute(this);
        }

        private class ListLoader
        {
            private LoadDataAssetListAndCopyAssetsCommand Parent;

            public void Execute(LoadDataAssetListAndCopyAssetsCommand parent)
            {
                Parent = parent;

                var dataAssetListPath = Parent.FilePaths.GetDataAssetManifestPath();
                Parent.TextFileLoader.GetSuccessSignal().AddListener(HandleListLoaded);
                Parent.TextFileLoader.GetFailureSignal().AddListener(HandleListFailed);
                Parent.TextFileLoader.LoadFile(dataAssetListPath);
            }

            private void HandleListLoaded()
            {
                // Listeners are removed first because the asset loads in step two reuse this
                // TextFileLoader and would otherwise also reach these handlers.
                RemoveListHandlers();

                try
                {
                    var json = Parent.TextFileLoader.GetText();
                    var deserializedJson = Parent.JsonSerializer.Deserialize(typeof(List<string>), json) as List<string>;
                    // A deserialized value that is not a List<string> becomes null through the
                    // as-cast, and the throw turns that into a fatal error through the catch
                    // below.
                    if (deserializedJson == null)
                    {
                        throw new Exception("LoadDataAssetListAndCopyAssetsCommand: deserialized JSON manifest is null.");
                    }
                    Parent.AssetsToCopy = deserializedJson;
                }
                catch (Exception e)
                {
                    // On any exception the message becomes a fatal error and step two is not
                    // started.
                    Parent.FatalErrorSignal.Dispatch(e.Message);
                    return;
                }

                Parent.StartStepTwo();
            }

            private void HandleListFailed(string message)
            {
                Parent.FatalErrorSignal.Dispatch(message);
                RemoveListHandlers();
            }

            private void RemoveListHandlers()
            {
                Parent.TextFileLoader.GetSuccessSignal().RemoveListener(HandleListLoaded);
                Parent.TextFileLoader.GetFailureSignal().RemoveListener(HandleListFailed);
            }
        }

        private class AssetLoader
        {
            private LoadDataAssetListAndCopyAssetsCommand Parent;

            public void Execute(LoadDataAssetListAndCopyAssetsCommand parent)
            {
                Parent = parent;
                // Attached once for the whole asset loop and removed only when the loop ends, so
                // every asset load reports to these two handlers.
                Parent.TextFileLoader.GetSuccessSignal().AddListener(HandleAssetLoaded);
                Parent.TextFileLoader.GetFailureSignal().AddListener(HandleAssetFailed);

                // Index is still 0 here, so the loop starts at the first name; an empty manifest
                // goes straight to cleanup and Release.
                LoadAssetAt(Parent.Index);
            }

            private void LoadAssetAt(int index)
            {
                // The bounds check reads the shared Index, which equals the argument for every
                // caller shown. Example: with two names, Index 0 and 1 each load a file, and 2
                // ends the loop.
                if (Parent.Index < Parent.AssetsToCopy.Count)
                {
                    var assetName = Parent.AssetsToCopy[index];
                    var assetPath = Parent.FilePaths.GetDataAssetOriginPath(assetName);
                    Parent.TextFileLoader.LoadFile(assetPath);
                }
                else
                {
                    RemoveAssetHandlers();
                    Parent.Release();
                }
            }

            private void HandleAssetLoaded()
            {
                try
                {
                    CopyDataAssetToCache();
                }
                catch (Exception e)
                {
                    Parent.Log.LogError("ASSET_TASK", e.Message);
                }

                // Copy errors are logged and skipped, and the loop then moves to the next name.
                // CopyDataAssetToCache must run before this increment because it reads the name at
                // the current Index.
                LoadAssetAt(++Parent.Index);
            }

            private void CopyDataAssetToCache()
            {
                var json = Parent.TextFileLoader.GetText();
                var assetName = Parent.AssetsToCopy[Parent.Index];
                var destinationPath = Parent.FilePaths.GetDataAssetCachePath(assetName);

                VerifyAssetDataCachePathExists(destinationPath);

                Parent.FileSystem.WriteAllTextToFile(destinationPath, json);
            }

            private void VerifyAssetDataCachePathExists(string destinationPath)
            {
                // Only the directory part of the cache path is created, so a missing cache folder
                // is made on the first write into it.
                var directory = Path.GetDirectoryName(destinationPath);

                if (!Parent.FileSystem.DirectoryExists(directory))
                {
                    Parent.FileSystem.CreateDirectory(directory);
                }
            }

            private void HandleAssetFailed(string message)
            {
                Parent.Log.LogError("ASSET_TASK", message);
                // A failed load is logged and the loop continues with the next name, so one
                // missing asset does not stop the copy.
                LoadAssetAt(++Parent.Index);
            }

            private void RemoveAssetHandlers()
            {
                Parent.TextFileLoader.GetSuccessSignal().RemoveListener(HandleAssetLoaded);
                Parent.TextFileLoader.GetFailureSignal().RemoveListener(HandleAssetFailed);
            }
        }

    }
}
