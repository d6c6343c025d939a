/*
 * Base for hints gated by a boolean GameState member named in the inspector. Awake resolves that
 * name by reflection to a public field or property. A hint applies only while the component is
 * enabled, the name resolved and the value is false. ShowHint then runs the subclass display and
 * reports whether to reset hint fill. IsAvailableActivity tells callers to stop searching and
 * whether this hint counts as an activity.
 */
using System.Reflection;
using UnityEngine;

public abstract class HOHint : MonoBehaviour
{
    [SerializeField]
    private string stateToCheck = string.Empty;

    private FieldInfo m_fieldInfo = null;
    private PropertyInfo m_propertyInfo = null;

    private void Awake()
    {
        // Both lookups are kept; GetValue reads the field first when both resolve.
        m_fieldInfo = typeof(GameState).GetField(stateToCheck);
        m_propertyInfo = typeof(GameState).GetProperty(stateToCheck);

        if (IsValid() == false)
        {
            Debug.LogError("No value successfully set on HOHint: " + stateToCheck);
        }
    }

    private bool IsValid()
    {
        return (m_fieldInfo != null) || (m_propertyInfo != null);
    }

    private bool GetValue()
    {
        if (m_fieldInfo != null)
        {
            // The cast throws if the member is not a bool.
            return (bool)m_fieldInfo.GetValue(GameManager.Instance.State);
        }
        else if (m_propertyInfo != null)
        {
            return (bool)m_propertyInfo.GetValue(GameManager.Instance.State, null);
        }

        return false;
    }

    public bool ShowHint(out bool resetHintFill)
    {
        if (enabled &&
            IsValid() &&
            GetValue() == false)
        {
            DoShowHint();

            resetHintFill = DoIsActivity();

            return true;
        }

        resetHintFill = false;

        return false;
    }

    public bool IsAvailableActivity(out bool stopChecking)
    {
        if (enabled &&
            IsValid() &&
            GetValue() == false)
        {
            stopChecking = true;

            return DoIsActivity();
        }

        stopChecking = false;

        return false;
    }

    void Update()
    {

    }
    #region Abstract Functions

    protected abstract void DoShowHint();
    protected abstract bool DoIsActivity();

    #endregion
}
