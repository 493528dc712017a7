/*
 * Toast inputs; a setter fills Message and ImageName from Id.
 */
namespace BravoNor.Quests
{
    public class ToastArguments
    {
        public string Id;
        public string Message;
        public string ImageName;
        public string PrefabName;
        public ToastIdSource Source;
    }
}
