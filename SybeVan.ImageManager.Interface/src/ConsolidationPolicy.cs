using System;
using System.Runtime.Serialization;

namespace SybeVan.ImageManager.Interface
{
    [Serializable]
    [DataContract]
    public class ConsolidationPolicy : IUpdatable
    {
        private IConsolidationService m_service;
        private Boolean m_enabled = true;

        public ConsolidationPolicy()
        {
        }

        public ConsolidationPolicy(IConsolidationService service)
        {
            if (service == null)
                throw new ArgumentNullException(GetType().Name + "(service)");
            m_service = service;
        }

        [DataMember(IsRequired = true)]
        public Boolean IsEnabled
        {
            get { return m_enabled; }
            set { m_enabled = value; }
        }

        public void Save()
        {
            if (m_service == null)
                throw new NotSupportedException(
                    string.Format(
                        "Service is null. {0}() is a client-side-only method.", new System.Diagnostics.StackFrame()
                                                                                       .GetMethod().Name
                    )
                );
            m_service.Update(this);
        }
    }
}
