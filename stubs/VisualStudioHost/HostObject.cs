// Stand-in for Visual Studio's automation objects: one object answering EnvDTE/EnvDTE80/VSLangProj interface calls from a table of member names.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace VisualStudioHost
{
    /// <summary>
    /// A transparent proxy for the interfaces it serves. Calls are looked up by the member's
    /// runtime name (get_Name, set_Text, Item, ...); a member not in the table throws
    /// NotImplementedException naming it. Casts to any other served interface work (DTE to DTE2).
    /// </summary>
    public class HostObject : RealProxy, IRemotingTypeInfo
    {
        private readonly Type[] served;
        private readonly Dictionary<string, Func<object[], object>> members = new Dictionary<string, Func<object[], object>>();

        public HostObject(params Type[] served) : base(served[0])
        {
            this.served = served;
        }

        /// <summary>The host's key for this object (a name), shown by ToString and used to find it in collections.</summary>
        public object Tag { get; set; }

        public object Proxy
        {
            get { return GetTransparentProxy(); }
        }

        public HostObject Get(string property, Func<object> getter)
        {
            return Call("get_" + property, args => getter());
        }

        public HostObject Set(string property, Action<object> setter)
        {
            return Call("set_" + property, args => { setter(args[0]); return null; });
        }

        public HostObject Call(string method, Func<object[], object> body)
        {
            members[method] = body;
            return this;
        }

        /// <summary>Count, Item (1-based index or name) and enumeration over the proxies of the given items.</summary>
        public HostObject Collection(Func<IEnumerable<HostObject>> items, Func<HostObject, string> name)
        {
            Get("Count", () => items().Count());
            Call("GetEnumerator", args => items().Select(i => i.Proxy).ToArray().GetEnumerator());
            return Call("Item", args =>
            {
                string key = args[0] as string;
                HostObject found = key != null ? items().FirstOrDefault(i => name(i) == key) : items().ElementAtOrDefault(Convert.ToInt32(args[0]) - 1);
                if (found == null)
                {
                    throw new ArgumentException("No item " + args[0] + " in " + served[0].Name);
                }
                return found.Proxy;
            });
        }

        public override IMessage Invoke(IMessage msg)
        {
            IMethodCallMessage call = (IMethodCallMessage)msg;
            try
            {
                Func<object[], object> body;
                object result;
                if (members.TryGetValue(call.MethodName, out body))
                {
                    result = body(call.Args);
                    if (((MethodInfo)call.MethodBase).ReturnType == typeof(void))
                    {
                        result = null;
                    }
                }
                else if (call.MethodName == "Equals")
                {
                    result = call.Args[0] != null && RemotingServices.IsTransparentProxy(call.Args[0]) && RemotingServices.GetRealProxy(call.Args[0]) == this;
                }
                else if (call.MethodName == "GetHashCode")
                {
                    result = RuntimeHelpers.GetHashCode(this);
                }
                else if (call.MethodName == "ToString")
                {
                    result = served[0].Name + " " + Tag;
                }
                else
                {
                    throw new NotImplementedException(call.MethodBase.DeclaringType.FullName + "." + call.MethodName + " is not provided by the host stand-in");
                }
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
            catch (Exception e)
            {
                return new ReturnMessage(e, call);
            }
        }

        string IRemotingTypeInfo.TypeName { get; set; }

        bool IRemotingTypeInfo.CanCastTo(Type fromType, object o)
        {
            return served.Any(fromType.IsAssignableFrom);
        }
    }
}
