/*
 * Checks MyQuaternion against UnityEngine.Quaternion through Near, which compares the four
 * components one by one with an absolute tolerance of 1e-4. Because components are compared
 * directly, q and -q count as different even though they are the same rotation, so results must
 * match Unity's sign as well. The tests cover construction and casts, interpolation, and inverse,
 * normalization and look rotations.
 */
using UnityEngine;
using Xunit;

public class MyQuaternionTests
{
	static void Near(Quaternion e, MyQuaternion a)
	{
		Assert.Equal(new[] { e.x, e.y, e.z, e.w }, new[] { a.x, a.y, a.z, a.w }, (p, q) => Mathf.Abs(p - q) < 1e-4f);
	}

	[Fact]
	public void EulerAngleAxisVectorAndCasts()
	{
		Near(Quaternion.Euler(90, 0, 0), MyQuaternion.Euler(90, 0, 0));
		Near(Quaternion.Euler(0, 90, 0), MyQuaternion.Euler(0, 90, 0));
		Near(Quaternion.Euler(0, 0, 90), MyQuaternion.Euler(0, 0, 90));
		Near(Quaternion.AngleAxis(60, Vector3.up), MyQuaternion.AngleAxis(60, Vector3.up));
		MyQuaternion.AngleAxis(60, Vector3.up).ToAngleAxis(out float angle, out Vector3 axis);
		Assert.Equal(60, angle, 3);
		Assert.True(Vector3.Distance(Vector3.up, axis) < 1e-4f);
		// No turn: angle 0 about a real axis; and what the factories make is a plain value, never null
		MyQuaternion id = new MyQuaternion(0, 0, 0, 1);
		id.ToAngleAxis(out angle, out axis);
		Assert.Equal((0f, Vector3.right), (angle, axis));
		Assert.False(id == null);
		// the code applies X, then Y, then Z (Unity: Z, X, Y)
		MyQuaternion m = MyQuaternion.Euler(30, 40, 50);
		Quaternion q = Quaternion.AngleAxis(50, Vector3.forward) * Quaternion.AngleAxis(40, Vector3.up) * Quaternion.AngleAxis(30, Vector3.right);
		Near(q, m);
		Vector3 v = new Vector3(1, 2, 3);
		Assert.True(Vector3.Distance(q * v, m * v) < 1e-4f);
		Assert.Equal(new Quaternion(m.x, m.y, m.z, m.w), (Quaternion)m);
		Near(q, (MyQuaternion)q);
	}

	[Fact]
	public void SlerpAndLerpTakeTheShortPath()
	{
		MyQuaternion id = new MyQuaternion(0, 0, 0, 1), turn = MyQuaternion.AngleAxis(90, Vector3.up);
		Quaternion half = Quaternion.AngleAxis(45, Vector3.up);
		Near(half, MyQuaternion.Slerp(id, turn, 0.5f));
		MyQuaternion l = MyQuaternion.Lerp(id, turn, 0.5f);
		// Lerp of identity (0, 0, 0, 1) and the 90 degree turn (0, 0.7071, 0, 0.7071) at 0.5 is
		// their plain average, of length 0.9239. Normalizing it gives (0, 0.3827, 0, 0.9239), the
		// 45 degree turn.
		Near(new Quaternion(0, 0.3535534f, 0, 0.8535534f), l);
		l.Normalize();
		Near(half, l);
		// The negated turn is the same rotation, so the short path still lands on +45 degrees.
		Near(half, MyQuaternion.Slerp(id, new MyQuaternion(-turn.x, -turn.y, -turn.z, -turn.w), 0.5f));
		// (0, 0, 0, -1) is also the identity, and flipping its sign before averaging keeps the
		// result from collapsing to zero.
		Near(Quaternion.identity, MyQuaternion.Lerp(id, new MyQuaternion(0, 0, 0, -1), 0.5f));
		Near(Quaternion.AngleAxis(10, Vector3.up), MyQuaternion.RotateTowards(id, turn, 10));
		Near((Quaternion)turn, MyQuaternion.RotateTowards(id, turn, 120));
	}

	[Fact]
	public void InverseNormalizeAndLookRotation()
	{
		MyQuaternion m = MyQuaternion.Euler(30, 40, 50);
		Quaternion inv = Quaternion.Inverse((Quaternion)m);
		// Inverse hands back the very object it was given, inverted in place, so m itself then
		// equals Unity's inverse.
		Assert.Same(m, MyQuaternion.Inverse(m));
		Near(inv, m);
		m = new MyQuaternion(0, 0, 3, 4);
		m.Normalize();
		Near(new Quaternion(0, 0, 0.6f, 0.8f), m);
		m = MyQuaternion.LookRotation(Vector3.forward);
		m.Normalize();
		Near(Quaternion.identity, m);
		Vector3 diagonal = new Vector3(1, 0, 1).normalized;
		Near(Quaternion.LookRotation(Vector3.right), MyQuaternion.LookRotation(Vector3.right));
		Near(Quaternion.LookRotation(diagonal), MyQuaternion.LookRotation(diagonal));
		m.setLookRotation(diagonal);
		Near(Quaternion.LookRotation(diagonal), m);
	}
}
