// Stand-in for the hidden-body mechanism (see DESIGN.md): the hidden resource is not here, so
// GetStream gives an empty stream, and the invoker runs the project's own body marked [Body(id)].
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;

static class ResourceLoader
{
    static readonly MethodInvoker invoker = new MethodInvoker();

    public static MethodInvoker GetInvoker() { return invoker; }
    public static Stream GetStream() { return Stream.Null; }
}

/// <summary>Binds a body to the id that its wrapper passes to the invoker.</summary>
[AttributeUsage(AttributeTargets.Method)]
sealed class BodyAttribute : Attribute
{
    public BodyAttribute(string id) { Id = id; }
    public string Id { get; private set; }
}

sealed class MethodInvoker
{
    readonly Dictionary<string, MethodInfo> bodies = new Dictionary<string, MethodInfo>();

    public MethodInvoker()
    {
        const BindingFlags all = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        foreach (Type type in typeof(MethodInvoker).Assembly.GetTypes())
            foreach (MethodInfo method in type.GetMethods(all))
                foreach (BodyAttribute body in method.GetCustomAttributes(typeof(BodyAttribute), false))
                    bodies.Add(body.Id, method);
    }

    public void Invoke(Stream stream, string id, object[] args) { InvokeResult(stream, id, args); }

    /// <summary>Runs the body of id: an instance body on args[0] with args[1..], a static one with args as they are.</summary>
    public object InvokeResult(Stream stream, string id, object[] args)
    {
        MethodInfo body;
        if (!bodies.TryGetValue(id, out body))
            throw new MissingMethodException("No body is registered under the id " + id);
        object owner = body.IsStatic ? null : args[0];
        object[] parameters = args;
        if (!body.IsStatic)
        {
            parameters = new object[args.Length - 1];
            Array.Copy(args, 1, parameters, 0, parameters.Length);
        }
        try
        {
            return body.Invoke(owner, parameters);
        }
        catch (TargetInvocationException e)
        {
            ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            throw;
        }
        finally
        {
            if (parameters != args)
                Array.Copy(parameters, 0, args, 1, parameters.Length);
        }
    }
}
