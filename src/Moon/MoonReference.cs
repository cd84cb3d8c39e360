using Moon.Extensions;
using System;
using System.Runtime.InteropServices;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Moon
{
    [Serializable, SerializableGenericAttribute]
    public partial class MoonReference<T> : IWelviNo<T>, IMoonReferenceValidator where T : class
    {
        [SerializeField] private WelviNoData m_data;

        private bool m_isInitialized;
        private bool m_isStatic;
        private bool m_canResolve;
        private IWelviNoResolver m_resolver;

        private IWelviNo<T> m_cachedProxyType;
        private T m_volatileValue;

        #region Public Attribute
        public bool IsCrossSceneReference => m_data.IsCrossSceneReference();
        public CrossSceneReferenceId CrossSceneReferenceId => m_data.GetCrossSceneReferenceId();
        public bool IsStaticValue => m_data.IsStaticValue();
        public bool HasAReference => m_data.HasAReference();
        #endregion

        #region Core Functions 
        public T Resolve([Optional] IMoonResolverContext context)
        {
            return Resolve(GetTypeData(), context);
        }

        public Object SaveResolveStaticAsObject()
        {
#            if UNITY_EDITOR
            if (!IsStaticValue) return null;
            if (CanResolve())
            {
                if (UnityEditor.EditorApplication.isPlaying)
                {
                    return Resolve() as Object; //if its play mode get resolve value
                }
                else
                {
                    var result = ResolveAsObject(m_data);// if its editor mode use reflection to access property - on fail value will serialized from inspector 

                    return result;
                }
            }
#           endif
            return null; //will not save static value
        }

        public T SaveResolverStatic()
        {
#            if UNITY_EDITOR
            if (!IsStaticValue) return null;
            if (CanResolve())
            {
                if (UnityEditor.EditorApplication.isPlaying)
                {
                    return Resolve(); //if its play mode get resolve value
                }
                else
                {
                    var result = ResolveStaticForSerialization(m_data);// if its editor mode use reflection to access property - on fail value will serialized from inspector 
                    
                    return result;
                }
            }
#           endif
            return null; //will not save static value
        }

        public T SafeResolve([Optional] IMoonResolverContext context)
        {
            if (TryResolveCanBeNull(out T value, context))
            {
                return value;
            }

            throw new Exception("Can't resolve moon type \n" + GetTypeData().ToDataString() + "\n please use TryResolve and make sure your data is correct");
        }

        public static string GetFullHierarchy(Transform transform)
        {
            return transform == null ? "" : (GetFullHierarchy(transform.parent) + "/" + transform.name);
        }

        public bool TryResolveCanBeNull(out T value, [Optional] IMoonResolverContext context)
        {
            if (TryResolve(out value, context))
            {
                return true;

            }
            return false;
        }

        public bool TryResolve(out T value, [Optional] IMoonResolverContext context)
        {
            try
            {
                if (m_volatileValue != null && IsVolitileValueValid())
                {
                    value = m_volatileValue;
                    return true;
                }

                var typeData = GetTypeData();
                if (!HasAReference)
                {
                    value = null;
#                    if UNITY_EDITOR
                    Debug.LogWarning($"{typeData} has no referance");
#                    endif
                    return true;
                }

                value = Resolve(typeData, context);
                if (m_volatileValue == null)
                {
                    m_volatileValue = value;
                }
                return value != null;
            }
#            pragma warning disable CS0168
            catch (Exception e)
            {
#                if UNITY_EDITOR
                Debug.LogException(e);
#                endif
                value = null;
                return false;
            }
        }

        private bool IsVolitileValueValid()
        {
            if (m_volatileValue is Object uo) return uo != null; // Unity Object use this to detect if its destroyed
            return true;
        }

        public bool CanResolve([Optional]IMoonResolverContext context)
        {
            WelviNoHolder.CanResolve(GetTypeData(), ref m_isInitialized, ref m_isStatic, ref m_canResolve, ref m_resolver, ref m_cachedProxyType, context);
            if (m_isStatic) return true;

            if (m_canResolve) return true;
            if (m_resolver != null && m_resolver is IMoonResolverCanResolve mrcr)
            {
               return mrcr.CanResolve(context) || m_resolver != null && m_resolver is MonoBehaviour;
            }

            return false;
        }

        public void SetVolatileValue(T newValue)
        {
            m_volatileValue = newValue;

            var td = GetTypeData();
            td.dataType = WelviNoData.DataType.Volitile;
            m_data = td;
        }

        public void SetStaticValue(T newValue)
        {
            var td = GetTypeData();
            td.dataType = WelviNoData.DataType.Static;
            td.UnityObjectRef = newValue as Object;

            m_data = td;
            m_volatileValue = null;
            m_isInitialized = false;
        }

        public void SetValueInResolver(T newValue, [Optional] IMoonResolverContext context)
        {
            if (m_resolver is IMoonReferanceSetter mrs)
            {
                mrs.SetValue(newValue as Object, context);
                m_volatileValue = null;
            }
        }

        public WelviNoData GetTypeData()
        {
            return m_data;
        }

        public void SetResolver(IWelviNoResolver newResolver, Object resolverObject)
        {
            m_resolver = newResolver;

            var td = GetTypeData();
            td.dataType = WelviNoData.DataType.AcessorResolver; //Accessor Resolver only stores the object that has the resolver
            td.UnityObjectRef = resolverObject;
            m_data = td;
            m_volatileValue = null;
            m_isInitialized = false;
        }
        public void SetResolver(IWelviNoResolver newResolver, Object resolverObject, int intExtraData)
        {
            m_resolver = newResolver;

            var td = GetTypeData();
            td.dataType = WelviNoData.DataType.AcessorResolver; //Accessor Resolver only stores the object that has the resolver
            td.UnityObjectRef = resolverObject;
            td.ExtraData.IntExtraData = intExtraData;
            m_data = td;
            m_volatileValue = null;
            m_isInitialized = false;
        }

        // Static data gives the object itself, volatile data the volatile value, accessor-resolver data what its resolver gives
        private T Resolve(WelviNoData data, IMoonResolverContext context)
        {
            WelviNoHolder.CanResolve(data, ref m_isInitialized, ref m_isStatic, ref m_canResolve, ref m_resolver, ref m_cachedProxyType, context);
            if (data.dataType == WelviNoData.DataType.Volitile) return IsVolitileValueValid() ? m_volatileValue : null;
            return WelviNoHolder.Resolve(data.UnityObjectRef as T, data, data.IsStaticValue(), m_resolver, m_cachedProxyType, context);
        }

        public override string ToString() => SafeResolve()?.ToString();
        #endregion

        public MoonReference<T> Copy()
        {
            return new MoonReference<T>()
            {
                m_canResolve = m_canResolve,
                m_cachedProxyType = m_cachedProxyType,
                m_data = m_data,
                m_resolver = m_resolver,
                m_volatileValue = m_volatileValue,
                m_isInitialized = m_isInitialized,
                m_isStatic = m_isStatic,
            };
        }
    }
}
