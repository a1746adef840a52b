// Part of the Unity engine stand-in: Vector3, Quaternion and Ray with the members the scripts call.
// Angles are in degrees; Euler angles turn about z, then x, then y, as in the engine.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3(0f, 0f, 0f);
		public static Vector3 one => new Vector3(1f, 1f, 1f);
		public static Vector3 right => new Vector3(1f, 0f, 0f);
		public static Vector3 up => new Vector3(0f, 1f, 0f);
		public static Vector3 forward => new Vector3(0f, 0f, 1f);

		public float magnitude => MathF.Sqrt(x * x + y * y + z * z);

		public Vector3 normalized => magnitude > 1e-5f ? this * (1f / magnitude) : zero;

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => a * d;

		public static float Distance(Vector3 a, Vector3 b)
		{
			return (a - b).magnitude;
		}

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 toTarget = target - current;
			float distance = toTarget.magnitude;
			return distance <= maxDistanceDelta || distance == 0f ? target : current + toTarget * (maxDistanceDelta / distance);
		}

		internal static Vector3 Cross(Vector3 a, Vector3 b)
		{
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		/// <summary>
		/// Any axis other than 0 or 1 gives z in this stub, where Unity throws for an index outside
		/// 0 to 2; there is also no setter.
		/// </summary>
		internal float this[int axis] => axis == 0 ? x : axis == 1 ? y : z;

		public override string ToString()
		{
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
		}
	}

	public struct Quaternion
	{
		const float Degree = MathF.PI / 180f;

		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity => new Quaternion(0f, 0f, 0f, 1f);

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 axis = new Vector3(q.x, q.y, q.z);
			Vector3 t = 2f * Vector3.Cross(axis, v);
			return v + q.w * t + Vector3.Cross(axis, t);
		}

		public static Quaternion Euler(float x, float y, float z)
		{
			return AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);
		}

		static Quaternion AngleAxis(float degrees, Vector3 axis)
		{
			float half = degrees * Degree / 2f;
			Vector3 v = axis * MathF.Sin(half);
			return new Quaternion(v.x, v.y, v.z, MathF.Cos(half));
		}

		public Vector3 eulerAngles
		{
			get
			{
				float m12 = 2f * (y * z - w * x);
				float pitch = MathF.Asin(Math.Clamp(-m12, -1f, 1f));
				float yaw, roll;
				if (MathF.Abs(m12) < 0.9999f)
				{
					yaw = MathF.Atan2(2f * (x * z + w * y), 1f - 2f * (x * x + y * y));
					roll = MathF.Atan2(2f * (x * y + w * z), 1f - 2f * (x * x + z * z));
				}
				else
				{
					yaw = MathF.Atan2(-2f * (x * z - w * y), 1f - 2f * (y * y + z * z));
					roll = 0f;
				}
				return new Vector3(Positive(pitch), Positive(yaw), Positive(roll));
			}
		}

		static float Positive(float radians)
		{
			float degrees = radians / Degree % 360f;
			return degrees < 0f ? degrees + 360f : degrees;
		}

		/// <summary>
		/// A zero forward gives side = right, top = zero and a trace of 1 here, so the result is
		/// (0, 0, 0, about 0.71), which is not a unit quaternion; Unity logs a message and returns
		/// the identity.
		/// </summary>
		public static Quaternion LookRotation(Vector3 forward)
		{
			Vector3 front = forward.normalized;
			Vector3 side = Vector3.Cross(Vector3.up, front).normalized;
			if (side.magnitude == 0f)
			{
				side = Vector3.right;
			}
			Vector3 top = Vector3.Cross(front, side);
			// The rotation whose matrix has the columns side, top and front.
			float trace = side.x + top.y + front.z;
			if (trace > 0f)
			{
				float s = MathF.Sqrt(trace + 1f) * 2f;
				return new Quaternion((top.z - front.y) / s, (front.x - side.z) / s, (side.y - top.x) / s, s / 4f);
			}
			if (side.x > top.y && side.x > front.z)
			{
				float s = MathF.Sqrt(1f + side.x - top.y - front.z) * 2f;
				return new Quaternion(s / 4f, (top.x + side.y) / s, (front.x + side.z) / s, (top.z - front.y) / s);
			}
			if (top.y > front.z)
			{
				float s = MathF.Sqrt(1f + top.y - side.x - front.z) * 2f;
				return new Quaternion((top.x + side.y) / s, s / 4f, (front.y + top.z) / s, (front.x - side.z) / s);
			}
			float t = MathF.Sqrt(1f + front.z - side.x - top.y) * 2f;
			return new Quaternion((front.x + side.z) / t, (front.y + top.z) / t, t / 4f, (side.y - top.x) / t);
		}
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Vector3 normal;
	}
}
