// Stands for PostSharp's weaver: weaves the OnMethodBoundaryAspect attributes of an assembly into its methods after compiling.
using Mono.Cecil;
using Mono.Cecil.Cil;
using Mono.Cecil.Rocks;

namespace Weaver;

/// <summary>
/// Usage: Weaver ASSEMBLY [SEARCH_DIR...]. Every method, constructor or property accessor that carries an attribute
/// deriving from PostSharp.Aspects.OnMethodBoundaryAspect (on itself or its property) is rewritten as PostSharp
/// rewrites it: OnEntry (FlowBehavior.Return skips the body and returns ReturnValue), then the body, OnSuccess with
/// the return value, OnException (Continue/Return swallow, ThrowException throws args.Exception, else rethrow) and
/// OnExit in a finally. Several aspects nest in declaration order, the first outermost. An assembly is woven once.
/// </summary>
static class Program
{
    const string AspectBase = "PostSharp.Aspects.OnMethodBoundaryAspect";
    const string Marker = "<>PostSharpWeaverStandIn";

    static int Main(string[] args)
    {
        var resolver = new DefaultAssemblyResolver();
        resolver.AddSearchDirectory(Path.GetDirectoryName(Path.GetFullPath(args[0])));
        foreach (var dir in args.Skip(1).Where(Directory.Exists)) resolver.AddSearchDirectory(dir);
        var hasPdb = File.Exists(Path.ChangeExtension(args[0], ".pdb"));
        var bytes = File.ReadAllBytes(args[0]);
        using var pdb = hasPdb ? new MemoryStream(File.ReadAllBytes(Path.ChangeExtension(args[0], ".pdb"))) : null;
        using var assembly = AssemblyDefinition.ReadAssembly(new MemoryStream(bytes),
            new ReaderParameters { AssemblyResolver = resolver, ReadSymbols = hasPdb, SymbolStream = pdb, SymbolReaderProvider = new PortablePdbReaderProvider() });
        var module = assembly.MainModule;
        if (module.Types.Any(t => t.Name == Marker)) return 0;

        var woven = 0;
        foreach (var type in module.GetTypes().ToList())
        {
            foreach (var method in type.Methods.Where(m => m.HasBody))
            {
                var owner = type.Properties.FirstOrDefault(p => p.GetMethod == method || p.SetMethod == method);
                // Only attributes on the method itself or on its property count here, unlike
                // PostSharp, which also multicasts an aspect placed on a type or an assembly to
                // the matching methods.
                var aspects = Aspects(method).Concat(owner == null ? Enumerable.Empty<CustomAttribute>() : Aspects(owner)).ToList();
                if (aspects.Count == 0) continue;
                // Generic types and methods stop the whole run here, unlike PostSharp, which
                // weaves aspects into generic code.
                if (type.HasGenericParameters || method.HasGenericParameters)
                    throw new NotSupportedException("Aspects on generic code are not woven: " + method.FullName);
                for (var i = aspects.Count - 1; i >= 0; i--) new MethodWeaver(method, aspects[i]).Weave();
                woven++;
            }
        }
        module.Types.Add(new TypeDefinition("", Marker, TypeAttributes.NotPublic | TypeAttributes.Abstract | TypeAttributes.Sealed, module.TypeSystem.Object));
        var output = new MemoryStream();
        var symbols = hasPdb ? new MemoryStream() : null;
        assembly.Write(output, new WriterParameters { WriteSymbols = hasPdb, SymbolStream = symbols, SymbolWriterProvider = new PortablePdbWriterProvider() });
        File.WriteAllBytes(args[0], output.ToArray());
        if (hasPdb) File.WriteAllBytes(Path.ChangeExtension(args[0], ".pdb"), symbols.ToArray());
        Console.WriteLine($"Weaver: {woven} method(s) woven in {Path.GetFileName(args[0])}");
        return 0;
    }

    static IEnumerable<CustomAttribute> Aspects(ICustomAttributeProvider provider)
    {
        return provider.CustomAttributes.Where(a => IsAspect(a.AttributeType));
    }

    static bool IsAspect(TypeReference type)
    {
        while (type != null)
        {
            if (type.FullName == AspectBase) return true;
            TypeDefinition definition;
            try { definition = type.Resolve(); }
            catch (AssemblyResolutionException) { return false; }
            type = definition?.BaseType;
        }
        return false;
    }
}

/// <summary>Weaves one aspect around the current body of one method.</summary>
sealed class MethodWeaver(MethodDefinition method, CustomAttribute aspect)
{
    readonly ModuleDefinition module = method.Module;

    TypeReference Corlib(string ns, string name, bool valueType = false) =>
        new TypeReference(ns, name, module, module.TypeSystem.CoreLibrary, valueType);

    TypeReference PostSharp(string name, bool valueType = false) =>
        new TypeReference("PostSharp.Aspects", name, module,
            module.AssemblyReferences.First(a => a.Name == "PostSharp"), valueType);

    MethodReference Method(TypeReference declaring, string name, TypeReference returns, bool instance, params TypeReference[] parameters)
    {
        var reference = new MethodReference(name, returns, declaring) { HasThis = instance };
        foreach (var p in parameters) reference.Parameters.Add(new ParameterDefinition(p));
        return reference;
    }

    public void Weave()
    {
        // Constructor arguments and property or field settings on the attribute are refused here,
        // unlike PostSharp, which keeps them on the aspect instance.
        if (aspect.HasConstructorArguments || aspect.HasProperties || aspect.HasFields)
            throw new NotSupportedException("Only parameterless aspects are woven: " + aspect.AttributeType.FullName);

        var voidType = module.TypeSystem.Void;
        var objectType = module.TypeSystem.Object;
        var exceptionType = Corlib("System", "Exception");
        var methodBaseType = Corlib("System.Reflection", "MethodBase");
        var argsType = PostSharp("MethodExecutionArgs");
        var argumentsType = PostSharp("Arguments");
        var flowType = PostSharp("FlowBehavior", true);
        var aspectBase = PostSharp("OnMethodBoundaryAspect");
        MethodReference Advice(string name) => Method(aspectBase, name, voidType, true, argsType);
        var getFlow = Method(argsType, "get_FlowBehavior", flowType, true);
        var getReturn = Method(argsType, "get_ReturnValue", objectType, true);
        var setReturn = Method(argsType, "set_ReturnValue", voidType, true, objectType);
        var getException = Method(argsType, "get_Exception", exceptionType, true);
        var setException = Method(argsType, "set_Exception", voidType, true, exceptionType);

        var body = method.Body;
        body.SimplifyMacros();
        var il = body.GetILProcessor();
        var returnType = method.ReturnType;
        var returns = returnType.MetadataType != MetadataType.Void;
        var argsVar = new VariableDefinition(argsType);
        var aspectVar = new VariableDefinition(aspect.AttributeType);
        var exceptionVar = new VariableDefinition(exceptionType);
        var flowVar = new VariableDefinition(flowType);
        var resultVar = returns ? new VariableDefinition(returnType) : null;
        body.Variables.Add(argsVar);
        body.Variables.Add(aspectVar);
        body.Variables.Add(exceptionVar);
        body.Variables.Add(flowVar);
        if (returns) body.Variables.Add(resultVar);

        // Every return of the body leaves to the success block, keeping its value.
        var success = il.Create(OpCodes.Nop);
        foreach (var ret in body.Instructions.Where(i => i.OpCode == OpCodes.Ret).ToList())
        {
            var leave = il.Create(OpCodes.Leave, success);
            if (returns)
            {
                ret.OpCode = OpCodes.Stloc;
                ret.Operand = resultVar;
                il.InsertAfter(ret, leave);
            }
            else
            {
                ret.OpCode = OpCodes.Leave;
                ret.Operand = success;
            }
        }

        // A constructor's prologue follows its call to the base (or another) constructor.
        var first = body.Instructions[0];
        if (method.IsConstructor && !method.IsStatic)
        {
            var chained = body.Instructions.First(i => i.OpCode == OpCodes.Call && i.Operand is MethodReference m && m.Name == ".ctor"
                && (m.DeclaringType.FullName == method.DeclaringType.BaseType?.FullName || m.DeclaringType.FullName == method.DeclaringType.FullName));
            first = chained.Next;
        }
        var end = il.Create(OpCodes.Nop);
        var prologue = new List<Instruction>();
        void P(Instruction i) => prologue.Add(i);

        // A new aspect instance is built on each call here, unlike PostSharp, which by default
        // creates one instance per target method when it builds the assembly and shares it across
        // calls; RuntimeInitialize is not called either.
        P(il.Create(OpCodes.Newobj, aspect.Constructor));
        P(il.Create(OpCodes.Stloc, aspectVar));
        if (method.HasThis)
        {
            P(il.Create(OpCodes.Ldarg_0));
            if (method.DeclaringType.IsValueType)
            {
                P(il.Create(OpCodes.Ldobj, method.DeclaringType));
                P(il.Create(OpCodes.Box, method.DeclaringType));
            }
        }
        else
        {
            P(il.Create(OpCodes.Ldnull));
        }
        P(il.Create(OpCodes.Ldc_I4, method.Parameters.Count));
        P(il.Create(OpCodes.Newarr, objectType));
        foreach (var parameter in method.Parameters)
        {
            P(il.Create(OpCodes.Dup));
            P(il.Create(OpCodes.Ldc_I4, parameter.Index));
            P(il.Create(OpCodes.Ldarg, parameter));
            var type = parameter.ParameterType;
            if (type is ByReferenceType byRef)
            {
                type = byRef.ElementType;
                P(il.Create(OpCodes.Ldobj, type));
            }
            if (type.IsValueType || type.IsGenericParameter) P(il.Create(OpCodes.Box, type));
            P(il.Create(OpCodes.Stelem_Ref));
        }
        P(il.Create(OpCodes.Call, Method(argumentsType, "Create", argumentsType, false, new ArrayType(objectType))));
        P(il.Create(OpCodes.Newobj, Method(argsType, ".ctor", voidType, true, objectType, argumentsType)));
        P(il.Create(OpCodes.Stloc, argsVar));
        P(il.Create(OpCodes.Ldloc, argsVar));
        P(il.Create(OpCodes.Ldtoken, method));
        P(il.Create(OpCodes.Ldtoken, method.DeclaringType));
        P(il.Create(OpCodes.Call, Method(methodBaseType, "GetMethodFromHandle", methodBaseType, false,
            Corlib("System", "RuntimeMethodHandle", true), Corlib("System", "RuntimeTypeHandle", true))));
        P(il.Create(OpCodes.Callvirt, Method(argsType, "set_Method", voidType, true, methodBaseType)));
        P(il.Create(OpCodes.Ldloc, aspectVar));
        P(il.Create(OpCodes.Ldloc, argsVar));
        P(il.Create(OpCodes.Callvirt, Advice("OnEntry")));
        P(il.Create(OpCodes.Ldloc, argsVar));
        P(il.Create(OpCodes.Callvirt, getFlow));
        P(il.Create(OpCodes.Ldc_I4_3));
        P(il.Create(OpCodes.Beq, end));
        foreach (var i in prologue) il.InsertBefore(first, i);

        // Success: the return value goes to the args, OnSuccess may change it.
        var tail = new List<Instruction>();
        void T(Instruction i) => tail.Add(i);
        T(success);
        if (returns)
        {
            T(il.Create(OpCodes.Ldloc, argsVar));
            T(il.Create(OpCodes.Ldloc, resultVar));
            if (returnType.IsValueType || returnType.IsGenericParameter) T(il.Create(OpCodes.Box, returnType));
            T(il.Create(OpCodes.Callvirt, setReturn));
        }
        T(il.Create(OpCodes.Ldloc, aspectVar));
        T(il.Create(OpCodes.Ldloc, argsVar));
        T(il.Create(OpCodes.Callvirt, Advice("OnSuccess")));
        var afterFinally = il.Create(OpCodes.Nop);
        T(il.Create(OpCodes.Leave, afterFinally));

        // Exception: OnException decides by FlowBehavior.
        var catchStart = il.Create(OpCodes.Stloc, exceptionVar);
        T(catchStart);
        T(il.Create(OpCodes.Ldloc, argsVar));
        T(il.Create(OpCodes.Ldloc, exceptionVar));
        T(il.Create(OpCodes.Callvirt, setException));
        T(il.Create(OpCodes.Ldloc, aspectVar));
        T(il.Create(OpCodes.Ldloc, argsVar));
        T(il.Create(OpCodes.Callvirt, Advice("OnException")));
        var swallow = il.Create(OpCodes.Ldloc, argsVar);
        var rethrow = il.Create(OpCodes.Rethrow);
        T(il.Create(OpCodes.Ldloc, argsVar));
        T(il.Create(OpCodes.Callvirt, getFlow));
        T(il.Create(OpCodes.Stloc, flowVar));
        T(il.Create(OpCodes.Ldloc, flowVar));
        T(il.Create(OpCodes.Ldc_I4_1));
        T(il.Create(OpCodes.Beq, swallow));
        T(il.Create(OpCodes.Ldloc, flowVar));
        T(il.Create(OpCodes.Ldc_I4_3));
        T(il.Create(OpCodes.Beq, swallow));
        T(il.Create(OpCodes.Ldloc, flowVar));
        T(il.Create(OpCodes.Ldc_I4_4));
        T(il.Create(OpCodes.Bne_Un, rethrow));
        T(il.Create(OpCodes.Ldloc, argsVar));
        T(il.Create(OpCodes.Callvirt, getException));
        T(il.Create(OpCodes.Throw));
        T(swallow);
        T(il.Create(OpCodes.Ldnull));
        T(il.Create(OpCodes.Callvirt, setException));
        T(il.Create(OpCodes.Leave, afterFinally));
        T(rethrow);

        // Finally: OnExit.
        var finallyStart = il.Create(OpCodes.Ldloc, aspectVar);
        T(finallyStart);
        T(il.Create(OpCodes.Ldloc, argsVar));
        T(il.Create(OpCodes.Callvirt, Advice("OnExit")));
        T(il.Create(OpCodes.Endfinally));

        // Return what the args hold (the body's value, or what an advice set).
        T(afterFinally);
        T(end);
        if (returns)
        {
            T(il.Create(OpCodes.Ldloc, argsVar));
            T(il.Create(OpCodes.Callvirt, getReturn));
            T(il.Create(OpCodes.Unbox_Any, returnType));
        }
        T(il.Create(OpCodes.Ret));
        foreach (var i in tail) il.Append(i);

        // The original body and the success block are guarded; handlers nest inside the finally.
        var tryStart = prologue.Last().Next;
        body.ExceptionHandlers.Add(new ExceptionHandler(ExceptionHandlerType.Catch)
        {
            TryStart = tryStart, TryEnd = catchStart, HandlerStart = catchStart, HandlerEnd = finallyStart, CatchType = exceptionType
        });
        body.ExceptionHandlers.Add(new ExceptionHandler(ExceptionHandlerType.Finally)
        {
            TryStart = tryStart, TryEnd = finallyStart, HandlerStart = finallyStart, HandlerEnd = afterFinally
        });
        body.InitLocals = true;
        body.OptimizeMacros();
    }
}
