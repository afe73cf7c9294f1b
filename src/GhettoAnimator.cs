using System;
using UnityEngine;

/// <summary>
/// Moves and turns its transform, in local space, to a target at an even pace over a given time.
/// A new Move or Rotate replaces the one under way, whose callback then never runs.
/// </summary>
public class GhettoAnimator : MonoBehaviour {
    Vector3 _moveFrom;
    Vector3 _moveTo;
    float _moveDuration;
    float _moveTime;
    bool _moving;
    Action _onMoveDone;

    Quaternion _rotateFrom;
    Quaternion _rotateTo;
    float _rotateDuration;
    float _rotateTime;
    bool _rotating;
    Action _onRotateDone;

    public void Move(Vector3 localPosition, float duration, Action onDone = null) {
        _moveFrom = transform.localPosition;
        _moveTo = localPosition;
        _moveDuration = duration;
        _moveTime = 0;
        _moving = true;
        _onMoveDone = onDone;
    }

    /// <summary>
    /// The target is in local Euler angles.
    /// </summary>
    public void Rotate(Vector3 localEulerAngles, float duration, Action onDone = null) {
        _rotateFrom = transform.localRotation;
        _rotateTo = Quaternion.Euler(localEulerAngles);
        _rotateDuration = duration;
        _rotateTime = 0;
        _rotating = true;
        _onRotateDone = onDone;
    }

    void Update() {
        if (_moving) {
            _moveTime += Time.deltaTime;
            float t = Progress(_moveTime, _moveDuration);
            transform.localPosition = Vector3.Lerp(_moveFrom, _moveTo, t);
            if (_moveTime >= _moveDuration) {
                _moving = false;
                Action done = _onMoveDone;
                _onMoveDone = null;
                if (done != null) {
                    done();
                }
            }
        }
        if (_rotating) {
            _rotateTime += Time.deltaTime;
            float t = Progress(_rotateTime, _rotateDuration);
            transform.localRotation = Quaternion.Slerp(_rotateFrom, _rotateTo, t);
            if (_rotateTime >= _rotateDuration) {
                _rotating = false;
                Action done = _onRotateDone;
                _onRotateDone = null;
                if (done != null) {
                    done();
                }
            }
        }
    }

    static float Progress(float time, float duration) {
        if (duration <= 0) {
            return 1;
        }
        return Mathf.Clamp01(time / duration);
    }
}
