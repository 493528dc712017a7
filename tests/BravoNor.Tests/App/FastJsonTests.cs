using BravoNor.Common;
using FastJsonSerializer;
using Xunit;

namespace BravoNor.Tests.App
{
    public class FastJsonTests
    {
        [Fact]
        public void The_asset_paths_manifest_reads_back_what_the_fast_writer_wrote()
        {
            var manifest = new AssetPathsManifest();
            manifest.BundleNamesByAssetPath["UI/Icon"] = new BundleInfo { Bn = "ui", Ex = ".png" };
            manifest.BundleNamesByAssetPath["Boards/Garden"] = new BundleInfo { Bn = "boards", Ex = ".prefab" };

            // Two entries with different keys and values check that keys survive the round trip
            // and that each value stays with its own key.
            string json = FastJsonSerializer.FastJsonSerializer.Serialize(manifest);
            var read = FastJsonDeserializer.Deserialize<AssetPathsManifest>(json);

            Assert.Equal(2, read.BundleNamesByAssetPath.Count);
            Assert.Equal("boards", read.BundleNamesByAssetPath["Boards/Garden"].Bn);
            Assert.Equal(".png", read.BundleNamesByAssetPath["UI/Icon"].Ex);
        }
    }
}
