using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Diagnostics;
using System.Reflection;

namespace SybeVan.ImageManager.Interface
{
  [Serializable]
  [DataContract]
  public class RetentionPolicy : IUpdatable
  {
    /// <summary>
    /// Resolves the effective policy for a folder.
    /// </summary>
    /// <param name="parentPolicy">
    /// The effective policy of the folder's parent, or null. If null, the
    /// <paramref name="folderPolicy"/> is returned and no resolution occurs.
    /// </param>
    /// <param name="folderPolicy">
    /// The folder's own policy, or null.
    /// </param>
    /// <returns>
    /// The effective policy for the given folder.
    /// </returns>
    /// <exception cref="System.ArgumentNullException">
    /// <paramref name="parentPolicy"/> and <paramref name="folderPolicy"/> are both null.
    /// </exception>
    public static RetentionPolicy ResolveEffectivePolicy(
        RetentionPolicy parentPolicy, RetentionPolicy folderPolicy)
    {
      if (parentPolicy == null && folderPolicy == null)
        throw new ArgumentNullException(typeof(RetentionPolicy).Name + '.' +
            MethodBase.GetCurrentMethod().Name + "(parentPolicy, folderPolicy)");
      return folderPolicy == null ? parentPolicy : folderPolicy;
    }

    /// <summary>
    /// Resolves an agent's effective retention policy.
    /// </summary>
    /// <param name="parentFolderService">The service of the agent's parent folder, or null if the agent is an orphan or is on a node machine.</param>
    /// <param name="agentRetentionPolicy">The agent's custom retention policy, or null to use the folder's retention policy.</param>
    /// <returns>The effective retention policy</returns>
    public static RetentionPolicy ResolveEffectivePolicy(
        IRetentionService parentFolderService, RetentionPolicy agentRetentionPolicy)
    {
      return ResolveEffectivePolicy(
          parentFolderService == null ? null : parentFolderService.Policy, agentRetentionPolicy);
    }

    public RetentionPolicy() { }
    public RetentionPolicy(IRetentionService service)
    {
      if (service == null)
        throw new ArgumentNullException(GetType().Name + "(service)");
      m_service = service;
    }
    public RetentionPolicy(IRetentionService service, RetentionPolicy policyToCopy)
      : this(service)
    {
      IsEnabled = policyToCopy.IsEnabled;
      DaysToRetainIntraDailyImages = policyToCopy.DaysToRetainIntraDailyImages;
      DaysToRetainConsolidatedDailyImages = policyToCopy.DaysToRetainConsolidatedDailyImages;
      DaysToRetainConsolidatedWeeklyImages = policyToCopy.DaysToRetainConsolidatedWeeklyImages;
      MoveConsolidatedImages = policyToCopy.MoveConsolidatedImages;
      MonthsToRetainConsolidatedMonthlyImages = policyToCopy.MonthsToRetainConsolidatedMonthlyImages;
    }

    private IRetentionService m_service;
    private bool m_enabled = true;
    private ushort m_daysToRetainIntraDailyImages = 7;
    private ushort m_daysToRetainConsolidatedDailyImages = 15;
    private ushort m_daysToRetainConsolidatedWeeklyImages = 90;
    private bool m_moveConsolidatedImages = true;

    // This field is new in 8.0.1; it's optional so that the service and remote callers can serialize this value:
    // When/if we change the version of this service, we may remove the OnDeserializing method as it intends to
    // reinitialize this member to a default value for deserialized content from older service/clients.
    [OptionalField]
    private short m_monthsToRetainConsolidatedMonthlyImages = 12;

    [DataMember(IsRequired = true)]
    public bool IsEnabled
    {
      get { return m_enabled; }
      set { m_enabled = value; }
    }

    [DataMember]
    public ushort DaysToRetainIntraDailyImages
    {
      get { return m_daysToRetainIntraDailyImages; }
      set { m_daysToRetainIntraDailyImages = value; }
    }

    [DataMember]
    public ushort DaysToRetainConsolidatedDailyImages
    {
      get { return m_daysToRetainConsolidatedDailyImages; }
      set { m_daysToRetainConsolidatedDailyImages = value; }
    }

    [DataMember]
    public ushort DaysToRetainConsolidatedWeeklyImages
    {
      get { return m_daysToRetainConsolidatedWeeklyImages; }
      set { m_daysToRetainConsolidatedWeeklyImages = value; }
    }

    /// <summary>
    /// The property is used to check if service can be used to support 
    /// MonthsToRetainConsolidatedMonthlyImages. It will return false if service does not
    /// support monthly image retention. Clients should call this method to check if the
    /// service supports the monthly images property on the policy
    /// </summary>
    public bool MonthlyRetentionIsSupported
    {
        get { return m_monthsToRetainConsolidatedMonthlyImages != short.MinValue; }
    }

    [DataMember]
    public short MonthsToRetainConsolidatedMonthlyImages
    {
      get { return m_monthsToRetainConsolidatedMonthlyImages; }
      set { m_monthsToRetainConsolidatedMonthlyImages = value; }
    }

    [DataMember(IsRequired = true)]
    public bool MoveConsolidatedImages
    {
      get { return m_moveConsolidatedImages; }
      set { m_moveConsolidatedImages = value; }
    }

    public void Save()
    {
      if (m_service == null)
        throw new NotSupportedException("Service is null. " +
            new StackFrame().GetMethod().Name + "() is a client-side-only method.");
      m_service.Update(this);
    }

    /// <summary>
    /// Called under deserialization. For upward compatibility, we reinitialize to a default
    /// value for members added in a newer version than the serializer.
    /// </summary>
    /// <param name="context">Unused parameter</param>
    [OnDeserializing]
    private void OnDeserializing(StreamingContext context)
    {
        // MonthsToRetainConsolidatedMonthlyImages was added in 8.0.1 and only deserialization
        // can happen in an older version without it.
        m_monthsToRetainConsolidatedMonthlyImages = short.MinValue;
    }
  }
}
