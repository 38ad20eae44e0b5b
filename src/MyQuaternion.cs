/*
 * Holds a rotation as four public floats and rebuilds several of Unity's Quaternion operations on
 * them: building from Euler angles, an angle and axis, two directions or a look direction;
 * blending by Slerp, Lerp and RotateTowards; inverting; and rotating a Vector3. No method here
 * calls Normalize, so a caller that needs a unit rotation normalizes the result itself. Angle
 * feeds RotateTowards, which passes the remaining fraction to Slerp. Explicit casts copy values to
 * and from UnityEngine.Quaternion component by component.
 */
using UnityEngine;

public class MyQuaternion {

	/// <summary>
	/// x, y and z are the vector part and w is the scalar part, in the same order Quaternion uses.
	/// </summary>
	public float x;
	public float y;
	public float z;
	public float w;
	
	// Constructor
	public MyQuaternion(float x, float y, float z, float w)
	{
		this.x = x;
		this.y = y;
		this.z = z;
		this.w = w;
	}
	
	public void ToAngleAxis(out float angle, out Vector3 axis)
	{
		// For a unit quaternion w is the cosine of half the turn, so Acos gives the half angle,
		// e.g. w = 0.7071 gives 45 * 2 = 90 degrees.
		angle = Mathf.Acos(w) * 2 * Mathf.Rad2Deg;
		// No turn has no axis of its own, and the division below would give NaN: x serves.
		if (angle == 0) { axis = Vector3.right; return; }
		
		// Dividing by the sine of the half angle turns the vector part back into the axis: for 90
		// degrees, sin 45 = 0.7071, so x = 0.7071 gives axis.x = 1.
		axis.x = x / Mathf.Sin(angle * Mathf.Deg2Rad / 2);
		axis.y = y / Mathf.Sin(angle * Mathf.Deg2Rad / 2);
		axis.z = z / Mathf.Sin(angle * Mathf.Deg2Rad / 2);
	}
	
	public void SetFromToRotation(Vector3 fromDirection, Vector3 toDirection)
	{
		// The cross product points along the turn axis, and w below is |a||b|(1 + cos θ), so the
		// result has the right direction but not unit length, e.g. (1,0,0) to (0,1,0) gives
		// (0,0,1,1), which Normalize turns into 90 degrees about z.
		Vector3 c = Vector3.Cross(fromDirection, toDirection);
		this.x = c.x;
		this.y = c.y;
		this.z = c.z;
		this.w = Mathf.Sqrt(fromDirection.magnitude * fromDirection.magnitude *
			(toDirection.magnitude * toDirection.magnitude))
				+ Vector3.Dot(fromDirection, toDirection);
	}
	
	public void setLookRotation(Vector3 view, Vector3 up)
	{
		Vector3 right = Vector3.Cross(up, view);
		// Uses right, up and view as the columns of a rotation matrix and takes w from its trace;
		// view (0,0,1) with up (0,1,0) gives w = 1 and zero x, y, z. It needs 1 + trace above
		// zero: view (0,0,-1) with the same up makes it 0, so w is 0 and scale divides by zero.
		w = Mathf.Sqrt(1.0f + right.x + up.y + view.z) * 0.5f;
		float scale = 1.0f / (4.0f * w);
		x = (up.z - view.y) * scale;
		y = (view.x - right.z) * scale;
		z = (right.y - up.x) * scale;
	}
	
	public void setLookRotation(Vector3 view)
	{
		setLookRotation(view, Vector3.up);
	}
	
	// Static Functions
	public static MyQuaternion Euler(float x, float y, float z)
	{
		MyQuaternion quaternion = new MyQuaternion(0, 0, 0, 0);
		
		float xCos = Mathf.Cos(x * Mathf.Deg2Rad * 0.5f);
		float yCos = Mathf.Cos(y * Mathf.Deg2Rad * 0.5f);
		float zCos = Mathf.Cos(z * Mathf.Deg2Rad * 0.5f);
		
		float xSin = Mathf.Sin(x * Mathf.Deg2Rad * 0.5f);
		float ySin = Mathf.Sin(y * Mathf.Deg2Rad * 0.5f);
		float zSin = Mathf.Sin(z * Mathf.Deg2Rad * 0.5f);

		// ca and sb are shared by w and x; the four sums combine the three half-angle rotations,
		// e.g. Euler(90,0,0) gives w = x = 0.7071 and y = z = 0.
		float ca = yCos * zCos;
		float sb = ySin * zSin;
		
		quaternion.w = xCos * ca + xSin * sb;
		quaternion.x = xSin * ca - xCos * sb;

		quaternion.y = xCos * ySin * zCos + xSin * yCos * zSin;
		quaternion.z = xCos * yCos * zSin - xSin * ySin * zCos;
		
		return quaternion;
	}
	
	// Member Functions
	public void Normalize()
	{
		float length = Length();
		// A length of 0 makes this reciprocal infinite.
		float reciprocalOfLength = 1 / length;
		
		this.x = this.x * reciprocalOfLength;
		this.y = this.y * reciprocalOfLength;
		this.z = this.z * reciprocalOfLength;
		this.w = this.w * reciprocalOfLength;
	}
	
	public float Length()
	{
		return Mathf.Sqrt(this.x * this.x + 
						  this.y * this.y + 
						  this.z * this.z + 
						  this.w * this.w);
	}
	
	// Static Functions
	public static float Dot(MyQuaternion a, MyQuaternion b)
	{
		return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
	}
	
	public static float Angle(MyQuaternion a, MyQuaternion b)
	{
		// Returns radians, and for unit quaternions this is half the rotation between them, which
		// is why RotateTowards multiplies by 2.
		return Mathf.Acos(Dot(a, b));
	}
	
	public static MyQuaternion AngleAxis(float angle, Vector3 axis)
	{
		// The axis is used as given, so the result is unit length only for a unit axis;
		// AngleAxis(90, Vector3.up) gives (0, 0.7071, 0, 0.7071).
		return new MyQuaternion(0, 0, 0, 0)
		{
			w = Mathf.Cos(angle * Mathf.Deg2Rad * 0.5f),
			x = axis.x * Mathf.Sin(angle * Mathf.Deg2Rad * 0.5f),
			y = axis.y * Mathf.Sin(angle * Mathf.Deg2Rad * 0.5f),
			z = axis.z * Mathf.Sin(angle * Mathf.Deg2Rad * 0.5f)
		};
	}
	
	public static MyQuaternion FromToRotation(Vector3 fromDirection, Vector3 toDirection)
	{
		MyQuaternion quaternion = new MyQuaternion(0, 0, 0, 0);
		Vector3 c = Vector3.Cross(fromDirection, toDirection);
		quaternion.x = c.x;
		quaternion.y = c.y;
		quaternion.z = c.z;
		quaternion.w = Mathf.Sqrt(fromDirection.magnitude * fromDirection.magnitude *
			(toDirection.magnitude * toDirection.magnitude))
				+ Vector3.Dot(fromDirection, toDirection);
		return quaternion;
	}

	public static MyQuaternion LookRotation(Vector3 forward, Vector3 upwards)
	{
		Vector3 right = Vector3.Cross(upwards, forward);
		MyQuaternion quaternion = new MyQuaternion(0, 0, 0, 0);
		quaternion.w = Mathf.Sqrt(1.0f + right.x + upwards.y + forward.z) * 0.5f;
		float scale = 1.0f / (4.0f * quaternion.w);
		quaternion.x = (upwards.z - forward.y) * scale;
		quaternion.y = (forward.x - right.z) * scale;
		quaternion.z = (right.y - upwards.x) * scale;
		return quaternion;
	}
	
	public static MyQuaternion LookRotation(Vector3 forward)
	{
		return LookRotation(forward, Vector3.up);
	}
	

	
	public static MyQuaternion Slerp(MyQuaternion fromQuarternion, MyQuaternion toQuarternion, float t)
	{
		MyQuaternion quaternion = new MyQuaternion(0, 0, 0, 0);

		float angle;
		float[] buffer = new float[4];
		
		float scale0;
		float scale1;
		
		float cosom = fromQuarternion.x * toQuarternion.x + 
						fromQuarternion.y * toQuarternion.y + 
						fromQuarternion.z * toQuarternion.z + 
						fromQuarternion.w * toQuarternion.w;
		
		// Inverse quaternion if dot product is negative
		if (cosom < 0)
		{
			cosom = -cosom;
			buffer[0] = -toQuarternion.x;
			buffer[1] = -toQuarternion.y;
			buffer[2] = -toQuarternion.z;
			buffer[3] = -toQuarternion.w;
		}
		else
		{
			buffer[0] = toQuarternion.x;
			buffer[1] = toQuarternion.y;
			buffer[2] = toQuarternion.z;
			buffer[3] = toQuarternion.w;
		}
		
		// Does linear interpolation if the value is too low
		if ((1d - cosom) > 0.05)
		{
			angle = Mathf.Acos(cosom);
			
			scale0 = Mathf.Sin(angle);
			scale1 = Mathf.Sin(((1.0f - t) * angle)) / scale0;
			scale0 = Mathf.Sin((t * angle)) / scale0;
		}
		else
		{
			scale1 = 1.0f - t;
			scale0 = t;
		}
		
		quaternion.x = scale1 * fromQuarternion.x + scale0 * buffer[0];
		quaternion.y = scale1 * fromQuarternion.y + scale0 * buffer[1];
		quaternion.z = scale1 * fromQuarternion.z + scale0 * buffer[2];
		quaternion.w = scale1 * fromQuarternion.w + scale0 * buffer[3];
		
		return quaternion;
	}
	
	public static MyQuaternion Lerp(MyQuaternion fromQuarternion, MyQuaternion toQuarternion, float t)
	{
		MyQuaternion quaternion = new MyQuaternion(0, 0, 0, 0);
		
		float[] buffer = new float[4];
		
		float scale0;
		float scale1;
		
		float cosom = fromQuarternion.x * toQuarternion.x + 
						fromQuarternion.y * toQuarternion.y + 
						fromQuarternion.z * toQuarternion.z + 
						fromQuarternion.w * toQuarternion.w;
		
		// Inverse quaternion if dot product is negative
		if (cosom < 0)
		{
			cosom = -cosom;
			buffer[0] = -toQuarternion.x;
			buffer[1] = -toQuarternion.y;
			buffer[2] = -toQuarternion.z;
			buffer[3] = -toQuarternion.w;
		}
		else
		{
			buffer[0] = toQuarternion.x;
			buffer[1] = toQuarternion.y;
			buffer[2] = toQuarternion.z;
			buffer[3] = toQuarternion.w;
		}

		// The blend is not normalized, so its length can drop below 1 part way between the inputs.
		scale1 = 1.0f - t;
		scale0 = t;
		
		quaternion.x = scale1 * fromQuarternion.x + scale0 * buffer[0];
		quaternion.y = scale1 * fromQuarternion.y + scale0 * buffer[1];
		quaternion.z = scale1 * fromQuarternion.z + scale0 * buffer[2];
		quaternion.w = scale1 * fromQuarternion.w + scale0 * buffer[3];
		
		return quaternion;
		
	}
	
	public static MyQuaternion RotateTowards(MyQuaternion fromQuarternion, MyQuaternion toQuarternion, float maxDegreesDelta)
	{
		// For example 90 degrees left with maxDegreesDelta 30 gives Slerp a fraction of 1/3; below
		// the limit the target object itself is returned.
		float angleToQuarternion = Angle(fromQuarternion, toQuarternion) * 2 * Mathf.Rad2Deg;
		
		if (angleToQuarternion < maxDegreesDelta)
			return toQuarternion;
		
		return Slerp(fromQuarternion, toQuarternion, maxDegreesDelta / angleToQuarternion);
	}
	
	public static MyQuaternion Inverse(MyQuaternion rotation)
	{
		float lengthSquared = rotation.x * rotation.x +
									rotation.y * rotation.y +
									rotation.z * rotation.z +
									rotation.w * rotation.w;
		
		// Changes the object passed in and returns that same object; for a unit quaternion
		// lengthSquared is 1, so this is just the conjugate.
		rotation.x = -rotation.x;
		rotation.y = -rotation.y;
		rotation.z = -rotation.z;
		
		rotation.x /= lengthSquared;
		rotation.y /= lengthSquared;
		rotation.z /= lengthSquared;
		rotation.w /= lengthSquared;
		
		return rotation;
	}
	public static Vector3 operator*(MyQuaternion quat, Vector3 vec)
	{		
		float x2 = quat.x * 2.0F;
		float y2 = quat.y * 2.0F;
		float z2 = quat.z * 2.0F;
		
		float xx = quat.x * x2;
		float yy = quat.y * y2;
		float zz = quat.z * z2;
		
		float xy = quat.x * y2;
		float xz = quat.x * z2;
		float yz = quat.y * z2;
		
		float wx = quat.w * x2;
		float wy = quat.w * y2;
		float wz = quat.w * z2;
		
		Vector3 res;
		// Applies the rotation matrix built from the quaternion, which assumes unit length: (0,
		// 0.7071, 0, 0.7071) turns (1,0,0) into (0,0,-1).
		res.x = (1.0f - (yy + zz)) * vec.x + (xy - wz) * vec.y + (xz + wy) * vec.z;
		res.y = (xy + wz) * vec.x + (1.0f - (xx + zz)) * vec.y + (yz - wx) * vec.z;
		res.z = (xz - wy) * vec.x + (yz + wx) * vec.y + (1.0f - (xx + yy)) * vec.z;
		
		return res;
	}
	
	public static explicit operator MyQuaternion(Quaternion quaternion)
	{
	       // Components are copied in x, y, z, w order with no normalizing, in both directions.
	       return new MyQuaternion(quaternion.x, quaternion.y, quaternion.z, quaternion.w);
	}
	
	public static explicit operator Quaternion(MyQuaternion quaternion)
	{
	       return new Quaternion(quaternion.x, quaternion.y, quaternion.z, quaternion.w);
	}
}
