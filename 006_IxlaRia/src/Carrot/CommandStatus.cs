/*
 * String constants compared with ==, which in C# compares string contents.
 */
namespace Carrot {
	public class CommandStatus {

        public static readonly string None = "None";
        public static readonly string Running = "Running";
        public static readonly string Success = "Success";
        public static readonly string Fail = "Fail";
    }
}
