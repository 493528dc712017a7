// Stand-in for the content download server (asset bundles and their manifests): "GET /assetbundles/{path}"
// answers the bytes of the file at that path under --content DIR; a path outside it or a missing file is
// 404. With no --content the server has no content.
using System;
using System.IO;
using System.Threading.Tasks;

namespace GameServer
{
    public class ContentServer
    {
        public const string CONTENT_PATH = "/assetbundles";

        readonly string ContentDir;

        public ContentServer(string contentDir)
        {
            ContentDir = contentDir != null ? Path.GetFullPath(contentDir) : null;
        }

        public void Register(HttpServer server)
        {
            server.RoutePrefix(CONTENT_PATH + "/", GetFile);
        }

        Task<Response> GetFile(Request request)
        {
            if (request.Method != "GET")
            {
                return Task.FromResult(Errors.Reply(405, Errors.UNKNOWN, "content is read with GET"));
            }
            string relativePath = Uri.UnescapeDataString(request.Path.Substring(CONTENT_PATH.Length + 1));
            string file = ContentDir != null ? Path.GetFullPath(Path.Combine(ContentDir, relativePath)) : null;
            if (file == null || !file.StartsWith(ContentDir + Path.DirectorySeparatorChar, StringComparison.Ordinal) || !File.Exists(file))
            {
                return Task.FromResult(Errors.Reply(404, Errors.UNKNOWN, "no content at " + relativePath));
            }
            return Task.FromResult(new Response { Status = 200, Bytes = File.ReadAllBytes(file) });
        }
    }
}
