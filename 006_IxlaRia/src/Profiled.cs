/*
 * Method-only marker attribute whose Scope helper always returns a null context, which a using
 * statement skips without calling Dispose.
 */
using System;

[AttributeUsage(AttributeTargets.Method)]
public class  Profiled : Attribute {
    public Profiled() { }
    public class Context : IDisposable {
        public static Context New( string name ) { return null; }
        public void Dispose() { }
    }
    public static Context Scope( string name ) { return Context.New( name );}
}
