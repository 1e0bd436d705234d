/*
 * Logs entry, successful exit and failure of each method or constructor this aspect is applied to,
 * through an ILogger resolved from the IoC container on every call. The three PostSharp boundary
 * handlers share MakeData, which renders the call as Type.Method<Generics>(args), followed by "->
 * result" when the return value is not null. Failures also pass MakeExceptionData, which walks the
 * inner-exception chain. The aspect declares the tracing role and commutes with aspects in the
 * DONGLE role, so PostSharp may order the two either way.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using PostSharp.Aspects;
using PostSharp.Aspects.Dependencies;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.Services.Contracts.Libraries.Utils.Logger;

namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Aspects
{
    [Serializable]
    [ProvideAspectRole(StandardRoles.Tracing)]
    [AspectEffectDependency(AspectDependencyAction.Commute, "DONGLE")]
    public sealed class LogAttribute : OnMethodBoundaryAspect
    {
        public override void OnEntry(MethodExecutionArgs args)
        {
            Logger.LogInformation(args.Method.IsConstructor ? "Constructor Entered" : "Method Entered", MakeData(args), string.Empty);
        }

        public override void OnSuccess(MethodExecutionArgs args)
        {
            Logger.LogInformation(args.Method.IsConstructor ? "Constructor Exited Successfully" : "Method Exited Successfully", MakeData(args), string.Empty);
        }

        public override void OnException(MethodExecutionArgs args)
        {
            Logger.LogError(args.Method.IsConstructor ? "Constructor Failed!" : "Method Failed!", MakeData(args), MakeExceptionData(args));
        }

        private static ILogger Logger
        {
            get { return IoC.Get<ILogger>(); }
        }

        private static string MakeData(MethodExecutionArgs args)
        {
            // Example: a Foo instance calling Bar<int>(5, "x") and returning 7 renders as
            // "Foo.Bar<Int32>(5, x)-> 7". The leading dot is trimmed, so a constructor name such
            // as .ctor prints as ctor.
            return string.Format("{0}.{1}{2}({3}){4}", GetType(args), args.Method.Name.TrimStart('.'), GetGenerics(args), GetArguments(args), GetReturnValue(args));
        }

        private static StringBuilder GetGenerics(MethodExecutionArgs args)
        {
            var genericInfo = new StringBuilder();

            if (args.Method.IsGenericMethodDefinition || args.Method.IsGenericMethod)
            {
                genericInfo.Append("<");
                foreach (var argType in args.Method.GetGenericArguments())
                {
                    genericInfo.AppendFormat("{0}, ", argType.Name);
                }
                // Drops the trailing ", " left by the loop; a generic method has at least one type
                // argument, so the builder holds at least four characters here.
                genericInfo.Remove(genericInfo.Length - 2, 2);
                genericInfo.Append(">");
            }

            return genericInfo;
        }

        private static StringBuilder GetArguments(MethodExecutionArgs args)
        {
            var argInfo = new StringBuilder();

            // The guard keeps Remove from running on an empty builder; null arguments format as
            // empty text.
            if (args.Arguments.Count > 0)
            {
                foreach (var argument in args.Arguments.ToArray())
                {
                    argInfo.AppendFormat("{0}, ", argument);
                }
                argInfo.Remove(argInfo.Length - 2, 2);
            }

            return argInfo;
        }

        private static string GetReturnValue(MethodExecutionArgs args)
        {
            var returnInfo = string.Empty;

            // Null results and void methods add nothing to the line.
            if (args.ReturnValue != null)
            {
                returnInfo = string.Format("-> {0}", args.ReturnValue);
            }

            return returnInfo;
        }

        private static string GetType(MethodExecutionArgs args)
        {
            // Uses the runtime type of the instance, so a subclass name appears rather than the
            // declaring type; static methods show the full name of ReflectedType instead.
            if (args.Instance != null)
            {
                return args.Instance.GetType().Name;
            }
            if (args.Method.IsStatic)
            {
                return "(static) " + args.Method.ReflectedType;
            }
            return "Unknown";
        }

        private static string FirstLineOfStacktrace(string stackstrace)
        {
            var sLine = string.Empty;
            // The lazy match stops at the first newline, so the first match is the top stack
            // frame, and Trim removes its \n and any \r before it. A trace with no newline at all
            // yields no match and an empty string.
            var exception = Regex.Matches(stackstrace, "(.+?)\n",
                                          RegexOptions.Compiled | RegexOptions.Multiline);

            if (exception.Count > 0 && exception[0].Success)
            {
                sLine = exception[0].Groups[0].Value.Trim();
            }

            return sLine;
        }

        private static string MakeExceptionData(MethodExecutionArgs args)
        {
            var data = new StringBuilder();

            Exception exception = args.Exception;

            // Each level is appended with a trailing " ->", so an exception wrapping one inner
            // exception yields two segments, outermost first.
            while (exception != null)
            {
                data.AppendFormat("Exception Type: {0}, Message: {1}, Line: {2} ->", exception.GetType().Name, exception.Message, FirstLineOfStacktrace(exception.StackTrace));
                exception = exception.InnerException;
            }

            return data.ToString();
        }
    }
}
