/*
 * Keeps sets of scripts and game objects in step with a bool on the shared GameState, which is
 * looked up by name through reflection. Start resolves the name to a public field or, failing
 * that, a property, and caches the current value without applying it. LateUpdate polls the value
 * each frame. Only when the value differs from the cache does it call Execute, which turns the
 * enable lists on and the disable lists off for true, and the reverse for false.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class StateBasedEnable : MonoBehaviour
{
	public string stateManagerVariable = string.Empty;

	public List<MonoBehaviour> scriptsToDisable = new List<MonoBehaviour>();
	public List<MonoBehaviour> scriptsToEnable = new List<MonoBehaviour>();

	public List<GameObject> objectsToDisable = new List<GameObject>();
	public List<GameObject> objectsToEnable = new List<GameObject>();

	private FieldInfo m_fieldInfo;
	private PropertyInfo m_propertyInfo;
	
	// Last value of the variable, so we know to only run if value changes.
	private bool m_cachedValue;

	void Start()
	{
		// Both lookups match public members only. If neither exists, IsValid is false, GetValue
		// returns false and LateUpdate does nothing.
		m_fieldInfo = typeof(GameState).GetField(this.stateManagerVariable);
		m_propertyInfo = typeof(GameState).GetProperty(this.stateManagerVariable);

		if (!this.IsValid())
		{
			Debug.LogError("No value successfully set on StateBasedEnable: " + stateManagerVariable);
		}

		// This only seeds the cache, so the listed objects keep their scene state until the value
		// first flips.
		m_cachedValue = this.GetValue();
	}

	void OnDisable()
	{
		if (Application.isPlaying && !enabled)
		{
			// This script is only designed to be used once - after that we compare values manually.
			Debug.LogError("StateBasedEnable script disabled! This may make some logic work incorrectly.");
		}
	}

	private bool IsValid()
	{
		return m_fieldInfo != null || m_propertyInfo != null;
	}

	private bool GetValue()
	{
		if (m_fieldInfo != null)
		{
			return (bool)m_fieldInfo.GetValue(GameManager.Instance.State);
		}
		else if (m_propertyInfo != null)
		{
			return (bool)m_propertyInfo.GetValue(GameManager.Instance.State, new object[0]);
		}

		return false;
	}

	public void ExecuteIfTrue()
	{
		// Re-resolves the members and reseeds the cache first, so LateUpdate will not apply the
		// value just read a second time. A false value changes nothing here.
		this.Start();
		if (this.GetValue())
		{
			this.Execute(true);
		}
	}

	private void Execute(bool stateSet)
	{
		if (stateSet)
		{
			this.SetAll(this.scriptsToEnable, true);
			this.SetAll(this.scriptsToDisable, false);
			this.SetAll(this.objectsToEnable, true);
			this.SetAll(this.objectsToDisable, false);
		}
		else
		{
			this.SetAll(this.scriptsToEnable, false);
			this.SetAll(this.scriptsToDisable, true);
			this.SetAll(this.objectsToEnable, false);
			this.SetAll(this.objectsToDisable, true);
		}
	}

	void LateUpdate()
	{
		if (this.IsValid())
		{
			bool currentValue = GetValue();
			if (m_cachedValue != currentValue)
			{
				m_cachedValue = currentValue;
				this.Execute(m_cachedValue);
			}
		}
	}

	private void SetAll(List<MonoBehaviour> objects, bool value)
	{
		for (int i = 0; i < objects.Count; i++)
		{
			objects[i].enabled = value;
		}
	}

	private void SetAll(List<GameObject> objects, bool value)
	{
		for (int i = 0; i < objects.Count; i++)
		{
			objects[i].SetActive(value);
		}
	}
}
