/*
 * Builds a reply that lists every object Unity currently has loaded, found through
 * Resources.FindObjectsOfTypeAll. Each object gets its instance id, runtime type name, name, and a
 * note string. The notes link related objects by instance id: a component's GameObject, a
 * transform's children, a renderer's materials and textures, a mesh filter's mesh, a material's
 * shader. The list is placed in a response container and turned into a dictionary.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Object = UnityEngine.Object;

namespace BravoNor.AutomationServer
{
    public static class GetAllObjectsRequestHandler
    {
        /// <summary>
        /// One ObjectInfo is added for each object returned, in the order Unity returns them, and
        /// every object's notes are built during this one call.
        /// </summary>
        public static IDictionary<string, object> HandleRequest()
        {
            var responseMessage = new GetAllObjectsResponseContainer(new GetAllObjectsResponse());

            var objs = new List<ObjectInfo>();
            // https://docs.unity3d.com/ScriptReference/Resources.FindObjectsOfTypeAll.html
            Object[] arr = Resources.FindObjectsOfTypeAll(typeof(Object));
            foreach (var item in arr)
            {
                objs.Add(new ObjectInfo()
                {
                    ID = item.GetInstanceID(),
                    Type = item.GetType().ToString(),
                    Name = item.name,
                    Notes = NotesForObject(item)
                });
            }
            responseMessage.ResponseMessage.Objects = objs;

            return ConvertResponse(responseMessage);
        }

        private static IDictionary<string, object> ConvertResponse(GetAllObjectsResponseContainer responseMessage)
        {
            IDictionary<string, object> jsonDataDict = null;
            if (responseMessage != null)
            {
                jsonDataDict = AutomationObjectParser.ToJsonDictionary(responseMessage);
            }

            return jsonDataDict;
        }

        /// <summary>
        /// The type checks are tested in order: components first, then GameObjects, textures and
        /// materials. Any other type gets an empty string. Example: a Transform with two children
        /// yields "Belongs to &lt;go id&gt; " followed by " has children: &lt;id&gt;,&lt;id&gt;".
        /// </summary>
        private static string NotesForObject(Object obj)
        {
            var retVal = string.Empty;

            // Component-specific
            Component c = obj as Component;
            GameObject go = obj as GameObject;
            Texture texture = obj as Texture;
            Material material = obj as Material;

            if (c != null)
            {
                retVal += $"Belongs to {c.gameObject.GetInstanceID()} {NotesForComponent(c)}";

                Transform t = obj as Transform;
                if (t != null)
                {
                    var children = new List<Transform>();
                    // Enumerating a Transform yields its direct children only, so grandchildren
                    // are not listed.
                    foreach (Transform child in t)
                    {
                        children.Add(child);
                    }
                    if (children.Count > 0)
                    {
                        retVal += $" has children: {String.Join(",", children.Select(child => child.GetInstanceID().ToString()).ToArray())}";
                    }
                }
            }
            else if (go != null)
            {
                retVal += NotesForGameObject(go);
            }
            else if (texture != null)
            {
                retVal += $"({texture.width} x {texture.height}) {NotesForTexture(texture)} texture";
            }
            else if (material != null)
            {
                retVal += $"using shader {material.shader.GetInstanceID()}";
            }

            return retVal;
        }

        /// <summary>
        /// Only renderers and mesh filters add text; other components return empty. Example: a
        /// renderer with two material slots, one empty, gives "using sharedMaterials:
        /// &lt;id&gt;,&lt;null&gt; ".
        /// </summary>
        private static string NotesForComponent(Component c)
        {
            var retVal = string.Empty;

            Renderer r = c as Renderer;
            MeshFilter m = c as MeshFilter;

            if (r != null)
            {
                if (r.sharedMaterials != null && r.sharedMaterials.Length > 0)
                {
                    retVal += $"using sharedMaterial{(r.sharedMaterials.Length > 1 ? "s" : string.Empty)}: ";
                    var matIds = new List<string>();
                    foreach (Material mat in r.sharedMaterials)
                    {
                        matIds.Add(mat != null ? mat.GetInstanceID().ToString() : "<null>");
                    }
                    retVal += String.Join(",", matIds.ToArray());
                    retVal += " ";
                }

                // Texture ids are listed separately, in parentheses, after the material ids.
                int[] texIds = GetTexturesUsed(r);
                if (texIds.Length > 0)
                {
                    retVal += $"(using texture{(texIds.Length > 1 ? "s" : string.Empty)}: ";
                    retVal += String.Join(",", texIds.Select(t => t.ToString()).ToArray());
                    retVal += ") ";
                }
            }
            else if (m != null)
            {
                if (m.sharedMesh != null)
                {
                    retVal += $"using sharedMesh {m.sharedMesh.GetInstanceID()}";
                }
            }

            return retVal;
        }

        /// <summary>
        /// The main texture of each non-null material is collected into a set, so materials that
        /// share a texture give one id. The array order follows the set's enumeration order.
        /// </summary>
        private static int[] GetTexturesUsed(Renderer renderer)
        {
            var texIds = new HashSet<int>();
            
            if (renderer.sharedMaterials != null && renderer.sharedMaterials.Length > 0)
            {
                foreach (Material mat in renderer.sharedMaterials)
                {
                    if (mat != null && mat.mainTexture != null)
                    {
                        texIds.Add(mat.mainTexture.GetInstanceID());
                    }
                }
            }

            var ids = new int[texIds.Count];
            texIds.CopyTo(ids);
            return ids;
        }

        private static string NotesForGameObject(GameObject go)
        {
            // Gives the id of the GameObject's Transform, so the Transform's own entry, with its
            // children, can be found in the same list.
            return go.transform != null ? $"Has Transform {go.transform.GetInstanceID()}" : "No transform";
        }

        /// <summary>
        /// Only Texture2D reports a format; other textures add an empty string inside the note.
        /// </summary>
        private static string NotesForTexture(Texture tex)
        {
            var t2d = tex as Texture2D;
            return t2d != null ? t2d.format.ToString() : string.Empty;
        }
    }
}
