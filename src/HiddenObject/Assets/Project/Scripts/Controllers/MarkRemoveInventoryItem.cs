/*
 * Each time this object is enabled, copies a GameState bool, named by stateToSet and found by
 * reflection, into sourceScript.itemRemoved.
 */
using UnityEngine;
using System.Reflection;

public class MarkRemoveInventoryItem : MonoBehaviour
{
    public UseInventoryItem sourceScript;
    public string stateToSet = string.Empty;
    private FieldInfo m_fieldInfo = null;
    private PropertyInfo m_propertyInfo = null;

	private void Awake()
	{
        m_fieldInfo = typeof(GameState).GetField(stateToSet);
        m_propertyInfo = typeof(GameState).GetProperty(stateToSet);

        if (!IsValid())
        {
            Debug.LogError("No value successfully set on MarkRemoveInventoryItem: " + stateToSet);
        }
	}

    private bool IsValid()
    {
        return ((m_fieldInfo != null) || (m_propertyInfo != null));
    }

    private bool GetValue()
    {
        // A field is read in preference to a property of the same name; the member must be a bool
        // or the cast fails.
        if (m_fieldInfo != null)
        {
            return (bool)m_fieldInfo.GetValue(GameManager.Instance.State);
        }
        else if (m_propertyInfo != null)
        {
            return (bool)m_propertyInfo.GetValue(GameManager.Instance.State, null);
        }
        else
        {
            return false;
        }
    }

	private void OnEnable()
	{
        // Skips the copy when the name matched nothing or the game state isn't ready yet.
        if (IsValid() && GameManager.Instance != null && GameManager.Instance.State != null)
        {
            sourceScript.itemRemoved = GetValue();
        }
	}
}
