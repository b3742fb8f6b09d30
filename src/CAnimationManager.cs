/*
 * Sets the Fever or Warning bool on every Animator in _animators, and clears both together.
 */
using UnityEngine;

/// <summary>
/// Plays the fever and warning animations on its Animators.
/// </summary>
public class CAnimationManager : MonoBehaviour
{
    public Animator[] _animators;

    public void FeverAnimatorControll()
    {
        SetAnimatorBool("Fever", true);
    }

    public void WarningAnimatorControll()
    {
        SetAnimatorBool("Warning", true);
    }

    public void FeverWarningClear()
    {
        SetAnimatorBool("Fever", false);
        SetAnimatorBool("Warning", false);
    }

    /// <summary>
    /// Applies the same value to each animator; an empty array does nothing.
    /// </summary>
    void SetAnimatorBool(string name, bool value)
    {
        for (int i = 0; i < _animators.Length; i++)
        {
            _animators[i].SetBool(name, value);
        }
    }
}
