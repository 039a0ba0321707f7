/*
 * Attaches behaviour to classes through .NET Remoting contexts and sends property values as
 * analytics events. AopClassAttribute, being a ContextAttribute, adds an AopProperty holding the
 * handlers from MessageHandlerTypes to each new instance's context. AopAttributeHelper serves code
 * that inspects call messages: it tells getters from setters by name, maps an accessor to its
 * property, and caches handlers, properties and attributes in static dictionaries. The AopFlurry
 * attributes turn a value into key and value pairs for FlurryAgent.Instance.logEvent, optionally
 * only once per key, tracked in PlayerPrefs.
 */
using UnityEngine;
using System;
using System.Runtime.Remoting.Contexts;
using System.Runtime.Remoting.Activation;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Reflection;
using System.ComponentModel;
using System.Collections.Generic;

namespace Jalrinor.Aop
{
    public class AopAttributeHelper
    {
        /// <summary>
        /// Each handler type is built once, and that same instance is handed to every class that
        /// lists it.
        /// </summary>
        static Dictionary<Type, IMessageHandler> sMsgHandlerDict = new Dictionary<Type, IMessageHandler>();
        static Dictionary<MethodBase, PropertyInfo> sPropDict = new Dictionary<MethodBase, PropertyInfo>();
        /// <summary>
        /// Keyed by member and attribute type. Null results are stored too, so a member without the
        /// attribute is not searched again.
        /// </summary>
        static Dictionary<KeyValuePair<MethodBase, Type>, Attribute> sAttrDict = new Dictionary<KeyValuePair<MethodBase, Type>, Attribute>();

        /// <summary>
        /// Activator.CreateInstance needs a public parameterless constructor. A type that is not an
        /// IMessageHandler yields null, which is cached and returned.
        /// </summary>
        public static IMessageHandler GetMessageHandler(Type type)
        {
            IMessageHandler msgHandler = null;

            if (!sMsgHandlerDict.TryGetValue(type, out msgHandler))
            {
                msgHandler = Activator.CreateInstance(type) as IMessageHandler;
                sMsgHandlerDict.Add(type, msgHandler);
            }

            return msgHandler;
        }

        public static AopMethodAttribute GetMethodAttr(IMethodCallMessage callMsg)
        {
            Attribute retAttr = null;
            var key = new KeyValuePair<MethodBase, Type>(callMsg.MethodBase, typeof(AopMethodAttribute));

            if (!sAttrDict.TryGetValue(key, out retAttr))
            {
                var callMethod = callMsg.MethodBase as MethodInfo;
                // Reads the attribute from the called method itself, unlike the two property
                // lookups below.
                retAttr = Attribute.GetCustomAttribute(callMethod, typeof(AopMethodAttribute));
                sAttrDict.Add(key, retAttr);
            }

            return retAttr as AopMethodAttribute;
        }

        public static AopPropertyAttribute GetPropertyAttr(IMethodCallMessage callMsg)
        {
            Attribute retAttr = null;
            var key = new KeyValuePair<MethodBase, Type>(callMsg.MethodBase, typeof(AopPropertyAttribute));

            if (!sAttrDict.TryGetValue(key, out retAttr))
            {
                var callProp = GetPropertyInfo(callMsg);
                retAttr = Attribute.GetCustomAttribute(callProp, typeof(AopPropertyAttribute));
                sAttrDict.Add(key, retAttr);
            }

            return retAttr as AopPropertyAttribute;
        }
        /// <summary>
        /// Works like GetPropertyAttr for any attribute type: it reads the attribute from the
        /// property behind the accessor, not from the method.
        /// </summary>
        public static T GetAttr<T>(IMethodCallMessage callMsg) where T : Attribute
        {
            Attribute retAttr = null;
            var key = new KeyValuePair<MethodBase, Type>(callMsg.MethodBase, typeof(T));

            if (!sAttrDict.TryGetValue(key, out retAttr))
            {
                var callProp = GetPropertyInfo(callMsg);
                retAttr = Attribute.GetCustomAttribute(callProp, typeof(T));
                sAttrDict.Add(key, retAttr);
            }

            return retAttr as T;
        }
        public static PropertyInfo GetPropertyInfo(IMethodCallMessage callMsg)
        {
            PropertyInfo callProp = null;

            if (!sPropDict.TryGetValue(callMsg.MethodBase, out callProp))
            {
                Type type = Type.GetType(callMsg.TypeName);
                // Drops the four-character accessor prefix, so set_Score and get_Score both find
                // the property Score. The result is cached per accessor method.
                callProp = type.GetProperty(callMsg.MethodName.Substring(4));
                sPropDict.Add(callMsg.MethodBase, callProp);
            }

            return callProp;
        }
        /// <summary>
        /// Decides by the name prefix alone, and a message that is not a method call is never a
        /// setter.
        /// </summary>
        public static bool IsSetMethod(IMessage message)
        {
            bool isSet = false;

            if (message is IMethodCallMessage)
            {
                var callMsg = message as IMethodCallMessage;

                if (callMsg.MethodName.StartsWith("set_"))
                    isSet = true;
            }

            return isSet;
        }

        /// <summary>
        /// Mirrors IsSetMethod for the get_ prefix.
        /// </summary>
        public static bool IsGetMethod(IMessage message)
        {
            bool isGet = false;

            if (message is IMethodCallMessage)
            {
                var callMsg = message as IMethodCallMessage;

                if (callMsg.MethodName.StartsWith("get_"))
                    isGet = true;
            }

            return isGet;
        }
    }


    [AttributeUsage(AttributeTargets.Class)]
    public class AopClassAttribute : ContextAttribute
    {
        public AopClassAttribute() : base("AopMethodAttribute") { }

        public Type[] MessageHandlerTypes { get; set; }

        /// <summary>
        /// Runs while an instance is being constructed. MessageHandlerTypes must be set on the
        /// attribute, because its length sizes the handler array.
        /// </summary>
        public override void GetPropertiesForNewContext(IConstructionCallMessage ctorMsg)
        {
            IMessageHandler[] msgHandlers = new IMessageHandler[MessageHandlerTypes.Length];

            for (int i = 0; i < MessageHandlerTypes.Length; i++)
            {
                msgHandlers[i] = AopAttributeHelper.GetMessageHandler(MessageHandlerTypes[i]);
            }

            // The handlers are added in the order they are listed.
            ctorMsg.ContextProperties.Add(new AopProperty(msgHandlers));
        }
    }


    [AttributeUsage(AttributeTargets.Property)]
    public class AopPropertyAttribute : Attribute
    {
        public AopPropertyAttribute() { }
        public string Test { get; set; }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class AopMethodAttribute : Attribute
    {
        public AopMethodAttribute() { }
        public string Test { get; set; }
    }

    /// <summary>
    /// Holds only a key and a default value, and nothing in this file reads them.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class AopPrefAttribute : Attribute
    {
        public AopPrefAttribute() { }
        public string Key { get; set; }
        public object DefaultValue { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class AopFlurryAttribute : Attribute
    {
        public AopFlurryAttribute() { }
        public string Key { get; set; }
        [DefaultValue(false)]
        public bool LogOnce { get; set; }
        /// <summary>
        /// Stored in PlayerPrefs under the event Key itself, so the once-only flag lasts beyond the
        /// session. The setter writes 1 whatever value is assigned.
        /// </summary>
        public bool Logged
        {
            get
            {
                return PlayerPrefs.GetInt(Key, 0) == 1;
            }
            set
            {
                PlayerPrefs.SetInt(Key, 1);
            }
        }

        /// <summary>
        /// With LogOnce set, the first call marks the key and sends, and every later call returns
        /// early. Without LogOnce, every call sends the bare key.
        /// </summary>
        public virtual void LogEvent(object obj)
        {
            if (LogOnce && Logged)
                return;

            if (LogOnce)
                Logged = true;

            FlurryAgent.Instance.logEvent(Key);
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class AopFlurryBoolAttribute : AopFlurryAttribute
    {
        public AopFlurryBoolAttribute() { }

        /// <summary>
        /// Sends the value's ToString as the single parameter, named by Key.
        /// </summary>
        public override void LogEvent(object obj)
        {
            if (LogOnce && Logged)
                return;

            if (LogOnce)
                Logged = true;

            var dic = new Dictionary<string, string>();
            dic.Add(Key, obj.ToString());
            FlurryAgent.Instance.logEvent(Key, dic);
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class AopFlurryIntAttribute : AopFlurryAttribute
    {
        public AopFlurryIntAttribute() { }
        public int[] Range { get; set; }

        /// <summary>
        /// Buckets an int by Range, which must hold at least one bound in ascending order; the
        /// first bound above the value decides. With Range 10, 20, 50, a value of 5 gives 10-, 10
        /// or 15 gives 10~20, and 50 or 60 gives 50+.
        /// </summary>
        public override void LogEvent(object obj)
        {
            if (LogOnce && Logged)
                return;

            if (LogOnce)
                Logged = true;

            var value = (int)obj;
            var target = Range[Range.Length - 1] + "+";
            var dic = new Dictionary<string, string>();
            for (int i = 0; i < Range.Length; i++)
            {
                if (Range[i] > value)
                {
                    if (i == 0)
                        target = Range[0] + "-";
                    else
                        target = Range[i - 1] + "~" + Range[i];
                    break;
                }
            }

            dic.Add(Key, target);
            FlurryAgent.Instance.logEvent(Key, dic);
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class AopFlurryClassAttribute : AopFlurryAttribute
    {
        public AopFlurryClassAttribute() { }

        /// <summary>
        /// Sends each public field of the value as a parameter, keyed by the field name, with
        /// Convert.ToString of its value.
        /// </summary>
        public override void LogEvent(object obj)
        {
            if (LogOnce && Logged)
                return;

            if (LogOnce)
                Logged = true;

            var dic = new Dictionary<string, string>();

            foreach (var item in obj.GetType().GetFields())
            {
                var key = item.Name;
                var value = Convert.ToString(item.GetValue(obj));
                dic.Add(key, value);
            }

            FlurryAgent.Instance.logEvent(Key, dic);
        }
    }
}
