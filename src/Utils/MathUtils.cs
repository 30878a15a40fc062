using UnityEngine;

namespace Utils
{
	public class MathUtils
	{
		public static float GetTOnLine(Vector3 lineStart, Vector3 lineEnd, Vector3 point)
		{
			Vector3 line = lineEnd - lineStart;
			float lengthSquared = line.sqrMagnitude;
			if (lengthSquared == 0f)
			{
				return 0f;
			}
			return Vector3.Dot(point - lineStart, line) / lengthSquared;
		}

		public static Vector3 GetClosestPointOnLine(Vector3 lineStart, Vector3 lineEnd, Vector3 point)
		{
			return lineStart + (lineEnd - lineStart) * GetTOnLine(lineStart, lineEnd, point);
		}

		// > 0 right of the line from start to end (seen from above), < 0 left
		public static float GetSideOfLine(Vector3 lineStart, Vector3 lineEnd, Vector3 point)
		{
			Vector3 line = lineEnd - lineStart;
			Vector3 toPoint = point - lineStart;
			return line.z * toPoint.x - line.x * toPoint.z;
		}

		public static float SnapToValue(float value, float snap)
		{
			return Mathf.RoundToInt(value / snap) * snap;
		}

		public static int SafeAddIntValue(int value, int add)
		{
			long result = (long)value + add;
			if (result > int.MaxValue)
			{
				return int.MaxValue;
			}
			if (result < int.MinValue)
			{
				return int.MinValue;
			}
			return (int)result;
		}

		public static int Sgn(float value)
		{
			if (value > 0f)
			{
				return 1;
			}
			if (value < 0f)
			{
				return -1;
			}
			return 0;
		}

		public static float Ldexp(float value, int exponent)
		{
			return value * Mathf.Pow(2f, exponent);
		}

		public static Vector3 DeltaEularAngles(Vector3 from, Vector3 to)
		{
			return new Vector3(Mathf.DeltaAngle(from.x, to.x), Mathf.DeltaAngle(from.y, to.y), Mathf.DeltaAngle(from.z, to.z));
		}
	}

	public class QuaternionUtils
	{
		public static Quaternion LookRotation(Vector3 forward, Vector3 up, Quaternion defaultRotation)
		{
			if (forward.sqrMagnitude == 0f)
			{
				return defaultRotation;
			}
			return Quaternion.LookRotation(forward, up);
		}
	}
}
