/*
 * Savable that stores the virtual position and rotation as SimpleVector3 and SimpleQuaternion in a
 * dictionary under "pos" and "rot". Loading restores each one only when it is present with the
 * expected type.
 */
using UnityEngine;
using System.Collections.Generic;

public class RotPosSavable : Savable {
	const string POS_KEY = "pos";
	const string ROT_KEY = "rot";
    public override object GetSaveData()
    {
        var result = new Dictionary<string, object>();
        // Stores the virtual position rather than transform.position.
        var pos = new SimpleVector3(transform.GetVirtualPosition());
        var rot = new SimpleQuaternion(transform.rotation);
        result.Add(POS_KEY, pos);
        result.Add(ROT_KEY, rot);

        return result;
    }

    public override void LoadSaveData(object data)
    {
        // Null data or data that is not a dictionary is ignored.
        var castData = data as Dictionary<string, object>;
        if (castData != null) {
            object posData;
            // A missing or mistyped entry leaves that part of the transform unchanged, so partial
            // data restores only the other part.
            if (castData.TryGetValue(POS_KEY, out posData) && posData is SimpleVector3) {
                var castPos = (SimpleVector3)posData;
                transform.SetVirtualPosition(castPos.ToVector3());
            }

            object rotData;
			if (castData.TryGetValue(ROT_KEY, out rotData) && rotData is SimpleQuaternion) {
                var castRot = (SimpleQuaternion)rotData;
                transform.rotation = castRot.ToQuaternion();
            }
        }
    }
}
