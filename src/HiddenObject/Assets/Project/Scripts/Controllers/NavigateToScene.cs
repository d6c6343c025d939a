/*
 * Navigates once when a named GameState bool turns from false to true. Start finds the member by
 * reflection, a field before a property, and records its starting value; LateUpdate re-reads it
 * while the HUD FillBlock is inactive. On the first true reading it closes embedPanel if one is
 * set and starts navigation to destination if one is set.
 */
using UnityEngine;
using System.Reflection;

public class NavigateToScene : MonoBehaviour
{
    public EmbedScenePanelController embedPanel = null;
    public HOScene destination;
    public NavigationContext.NavigationTransition transitionType;
    public string stateToCheck = string.Empty;
    /// <summary>
    /// Latches true after firing; if the member is already true at Start, nothing ever fires.
    /// </summary>
    private bool m_value = false;
    private FieldInfo m_fieldInfo = null;
    private PropertyInfo m_propertyInfo = null;

    private void Start()
    {
        m_fieldInfo = typeof(GameState).GetField(stateToCheck);
        if (m_fieldInfo != null)
        {
            // The member must be a bool; if no field or property has this name, m_value stays
            // false and LateUpdate never triggers.
            m_value = (bool)m_fieldInfo.GetValue(GameManager.Instance.State);
        }
        else
        {
            m_propertyInfo = typeof(GameState).GetProperty(stateToCheck);
            if (m_propertyInfo != null)
            {
                m_value = (bool)m_propertyInfo.GetValue(GameManager.Instance.State, null);
            }
        }
    }

    private void LateUpdate()
    {
        if (!GameManager.Instance.HUD.FillBlock.activeSelf)
        {
            if (!m_value)
            {
                bool isValueTriggered = false;

                if (m_fieldInfo != null)
                {
                    isValueTriggered = (bool)m_fieldInfo.GetValue(GameManager.Instance.State);
                }
                else if (m_propertyInfo != null)
                {
                    isValueTriggered = (bool)m_propertyInfo.GetValue(GameManager.Instance.State, null);
                }

                if (isValueTriggered)
                {
                    m_value = true;
                    if (embedPanel != null)
                    {
                        embedPanel.CloseEmbed();
                    }
                    if (destination != null)
                    {
                        NavigationContext context = new NavigationContext();
                        context.DestinationScene = destination;
                        context.TransitionType = transitionType;
                        GameManager.Instance.BeginNavigation(context);
                    }
                }
            }
        }
    }
}
