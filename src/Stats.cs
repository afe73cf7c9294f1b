using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// The stats component and class is intended to make tracking and reacting to
/// stat changes much easier.
/// This class isn't intended to be used directly, instead you should probably interact with
/// the DualStats class, which is for unit and item statistics.
/// 
/// The stats component provides a dictionary mapping int IDs to float stat values.
/// You can set arbitrary stats with these IDs and query for the values.
/// </summary>
public class Stats : MonoBehaviour {
    public float defaultStatValue;  //the value that will be returned when trying to get a property that is undefined

    /************************************************************/

    private Dictionary<int, float> _stats = new Dictionary<int, float>();   //this stores the actual stats


    //callbacks when someone tries to change a stat. The callback function gets the new value and returns the actual new value
    private Dictionary<int, Func<float, float>> _validators = new Dictionary<int, Func<float, float>>();    
    //callbacks when the stat about to change to a new value
    private Dictionary<int, Action<float>> _preChangeObersvers = new Dictionary<int, Action<float>>();    
    //callbacks after the stat value has changed. the first param is the old value, the second parameter is the new value
    private Dictionary<int, Action<float, float>> _postChangeObservers = new Dictionary<int, Action<float, float>>();

    /// <summary>
    /// Set a stat to a new value
    /// </summary>
    /// <param name="key">stat key</param>
    /// <param name="newValue">stat's new value</param>
    /// <returns>bool for whether value was overriden</returns>
    public bool SetStat(int key, float newValue) {
        // Validators run before the change test, so a value clamped back to the current one
        // reports no change and fires no observers.
        float oldValue = GetStat(key);
        Func<float, float> validator;
        if(_validators.TryGetValue(key, out validator)) {
            if(validator != null) {
                newValue = validator(newValue);
            }
        }

        //check if different
        if(newValue != oldValue) {
            // Pre-change observers receive the incoming value.
            Action<float> preObs;
            if(_preChangeObersvers.TryGetValue(key, out preObs)) {
                if(preObs != null) {
                    preObs(newValue);
                }
            }

            // The store happens between the two observer calls, so pre-observers still read the
            // old value through GetStat and post-observers read the new one.
            _stats[key] = newValue;

            Action<float, float> postObs;
            if(_postChangeObservers.TryGetValue(key, out postObs)) {
                if(postObs != null) {
                    postObs(oldValue, newValue);
                }
            }
            return true;
        }

        return false;
    }

    /// <summary>
    /// Augment a stat by augment (+). a negative number will reduce the augment.
    /// </summary>
    /// <param name="key">stat key</param>
    /// <param name="augment">increase value</param>
    /// <returns>bool for whether value was overriden</returns>
    public bool AugmentStat(int key, float augment) {
        // Undefined stats start from defaultStatValue, e.g. default 0 plus 5 stores 5.
        return SetStat(key, GetStat(key) + augment);
    }

    /// <summary>
    /// Scale a stat by a scalar. For example 0.5 will scale the stat by half and a 2.0 will double the stat.
    /// </summary>
    /// <param name="key">stat key</param>
    /// <param name="scalar">multiplier for stat</param>
    /// <returns>bool for whether value was overriden</returns>
    public bool ScaleStat(int key, float scalar) {
        // Scaling an undefined stat multiplies defaultStatValue, so a default of 0 stays 0 and
        // SetStat returns false.
        return SetStat(key, GetStat(key) * scalar);
    }

    /// <summary>
    /// Get the value of a stat. If the stat is not defined, defaultStatValue is returned.
    /// </summary>
    /// <param name="key">stat key</param>
    /// <returns>stat value</returns>
    public float GetStat(int key) {
        float val;
        if(_stats.TryGetValue(key, out val)) {
            return val;
        }
        return defaultStatValue;
    }

    //the following are functions related to validators and observers.

    public void AddValidator(int key, Func<float, float> func) {
        // Validators chain as a multicast delegate; invoking it returns only the last validator's
        // result, so earlier ones' outputs are discarded.
        if(_validators.ContainsKey(key)) {
            _validators[key] = _validators[key] + func;
        } else {
            _validators[key] = func;
        }
    }

    public void RemoveValidator(int key, Func<float, float> func) {
        // Removing the last delegate leaves a null entry, which SetStat skips by its null checks.
        if(_validators.ContainsKey(key)) {
            _validators[key] = _validators[key] - func;
        }
    }

    public void AddPreChangeObserver(int key, Action<float> preChangeObserver) {
        if(_preChangeObersvers.ContainsKey(key)) {
            _preChangeObersvers[key] = _preChangeObersvers[key] + preChangeObserver;
        } else {
            _preChangeObersvers[key] = preChangeObserver;
        }
    }

    public void RemovePreChangeObserver(int key, Action<float> preChangeObserver) {
        if(_preChangeObersvers.ContainsKey(key)) {
            _preChangeObersvers[key] = _preChangeObersvers[key] - preChangeObserver;
        }
    }

    public void AddPostChangeObserver(int key, Action<float, float> postChangeObserver) {
        if(_postChangeObservers.ContainsKey(key)) {
            _postChangeObservers[key] = _postChangeObservers[key] + postChangeObserver;
        } else {
            _postChangeObservers[key] = postChangeObserver;
        }
    }

    public void RemovePostChangeObserver(int key, Action<float, float> postChangeObserver) {
        if(_postChangeObservers.ContainsKey(key)) {
            _postChangeObservers[key] = _postChangeObservers[key] - postChangeObserver;
        }
    }
}
