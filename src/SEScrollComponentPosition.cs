/*
 * Works out where a released drag comes to rest on one axis, and how long it takes, by applying
 * constant deceleration to the release speed. Selectable content then snaps to the nearest listed
 * position.
 */
using UnityEngine;

public class SEScrollComponentPosition
{
	public SEFinalTweenData ComputeTweenData(float minPosition, float maxPosition, float originalPosition, float initialSpeed, float deceleration, float[] availablePositions)
	{
		SEFinalTweenData data = new SEFinalTweenData();
		if(availablePositions == null)
		{
			// É um ScrollComponentNormal
			data.position = ComputeTargetPosition(originalPosition, initialSpeed, deceleration);
			data.time = ComputeTotalTime(initialSpeed, deceleration);
		}
		else
		{
			// É um ScrollComponent Selecionável
			float positionBasedOnSpeed = ComputeTargetPosition(originalPosition, initialSpeed, deceleration);
			if(positionBasedOnSpeed > maxPosition || positionBasedOnSpeed < minPosition)
			{
				// Atingiu os limites
				data.position = positionBasedOnSpeed;
				data.time = ComputeTotalTime(initialSpeed, deceleration);
			}
			else
			{
				// Selecionar o mais próximo levando em consideração a velocidade
				float selectPosition = 0;
				// Only a strictly smaller distance replaces the choice, so ties keep the earlier
				// entry; an empty array leaves position 0.
				float diff = float.MaxValue;
				foreach (float position in availablePositions) 
				{
					float result = Mathf.Abs(positionBasedOnSpeed - position);
					if(result < diff) 
					{
						diff = result;
						selectPosition = position;
					}
				}
				data.position = selectPosition;
				data.time = ComputeTotalTime(initialSpeed, deceleration);
				// Snapping always lasts at least one second, so a slow release still animates to
				// its slot.
				if(data.time < 1f) 
				{
					data.time = 1f;
				}
			}
		}
		
		return data;
	}

	public float ComputeTotalTime(float initialSpeed, float deceleration)
	{
		// Zero deceleration gives zero time, which makes the path zero, so the target stays at the
		// start.
		if(deceleration == 0)
		{
			return 0f;
		}
		return Mathf.Abs(initialSpeed) / Mathf.Abs(deceleration);
	}

	public float ComputeDecelerationPath(float initialSpeed, float deceleration)
	{
		initialSpeed = Mathf.Abs(initialSpeed);
		deceleration = Mathf.Abs(deceleration);
		float time = ComputeTotalTime(initialSpeed, deceleration);
		// This is v·t − ½·a·t² with t = v/a, which equals v²/(2a). Speed 1400 and deceleration 700
		// give t = 2 and a path of 1400.
		float path = initialSpeed * time - 0.5f * deceleration * time * time;
		return path;
	}

	public float ComputeTargetPosition(float originalPosition, float initialSpeed, float deceleration)
	{
		float path = ComputeDecelerationPath(initialSpeed, deceleration);
		if(initialSpeed > 0)
		{
			return originalPosition + path;
		}
		else if(initialSpeed < 0)
		{
			return originalPosition - path;
		}
		return originalPosition;
	}
}
