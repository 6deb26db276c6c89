/*
 * Builds a flat rounded-rectangle ring mesh on the XZ plane. Outer and inner outline vertices are
 * interleaved, even indices outer and odd inner, and consecutive pairs form a strip of quads. The
 * first pair is duplicated at the end to close the loop. U runs across the line and v runs along
 * the perimeter. V is then rescaled so the perimeter holds a whole number of texture repeats.
 */
using UnityEngine;

public class FootprintMeshGenerator
{
	public static Mesh MakeFootprintMesh(float width, float height, float radius, float lineWidth, int cornerCount, float uvDensity)
	{
		// The line is centred on radius: radius 1.5 and lineWidth 0.75 give inner 1.125 and outer
		// 1.875.
		float innerRadius = radius - (lineWidth * 0.5f);
		float outerRadius = radius + (lineWidth * 0.5f);

		// Becomes the straight edge between arc centres: 6 - 2*1.5 = 3. The clamp keeps it at
		// least 0.1.
		width = width - (radius * 2);
		height = height - (radius * 2);
		if(width < 0.1f) width = 0.1f;
		if(height < 0.1f) height = 0.1f;

		int quadCount = cornerCount * 4;
		int triangleCount = quadCount * 2;

		// Four corners times two outlines. With cornerCount 6 that is 48 vertices, plus 2 closing
		// ones.
		int vertexCount = cornerCount * 8;

		Vector3[] vertices = new Vector3[vertexCount + 2];
		Vector2[] uv = new Vector2[vertexCount + 2];
		int[] triangles = new int[triangleCount * 3];
		
		MakeRoundedRectangleVertices(vertices, 0, 2, width, height, outerRadius, cornerCount);
		MakeRoundedRectangleVertices(vertices, 1, 2, width, height, innerRadius, cornerCount);
		// Duplicated rather than reused so the closing pair can carry the full v length instead of
		// 0.
		vertices[vertexCount + 0] = vertices[0];
		vertices[vertexCount + 1] = vertices[1];

		for(int i = 0;i < quadCount;++i)
		{
			int t = i * 6;
			// Quad i uses vertices 2i to 2i+3. The last quad, 23 with cornerCount 6, ends on the
			// closing pair 48 and 49.
			int v = i * 2;
			triangles[t + 0] = v + 0;
			triangles[t + 1] = v + 1;
			triangles[t + 2] = v + 2;
			t += 3;
			triangles[t + 0] = v + 1;
			triangles[t + 1] = v + 3;
			triangles[t + 2] = v + 2;
		}
		
		// Arc step length at the ring's mean radius, which needs cornerCount at least 2. For mean
		// 1.5 and cornerCount 6 it is pi/2*1.5/5, about 0.471.
		float arcLength = Mathf.PI/2 * (innerRadius + outerRadius) * 0.5f / (cornerCount - 1);
		float vScrollLength = 0f;
		for(int i = 0;i < 4;++i)
		{
			for(int j = 0;j < cornerCount;++j)
			{
				int t = (i * cornerCount + j) * 2;
				uv[t + 0].x = 0f;
				uv[t + 0].y = vScrollLength;
				uv[t + 1].x = 1f;
				uv[t + 1].y = vScrollLength;
				vScrollLength += arcLength;
			}
			// Undoes the step counted past the last arc vertex, then adds the straight edge to the
			// next corner: width after corners 0 and 2, height after 1 and 3.
			vScrollLength -= arcLength;
			vScrollLength += i%2 == 0? width: height;
		}
		uv[vertexCount + 0].x = 0f;
		uv[vertexCount + 0].y = vScrollLength;
		uv[vertexCount + 1].x = 1f;
		uv[vertexCount + 1].y = vScrollLength;

		// Rounds to whole repeats. Defaults give a perimeter of about 21.42 and 21.42*0.3 = 6.43,
		// which rounds to 6, so v ends at exactly 6 and the seam lines up.
		float uvDensityScale = Mathf.Round(vScrollLength * uvDensity) / vScrollLength;
		for(int i = 0;i < uv.Length;++i) 
			uv[i].y *= uvDensityScale;

		return new Mesh
		{
			vertices = vertices,
			uv = uv,
			triangles = triangles
		};
	}
	
	private static void MakeRoundedRectangleVertices(Vector3[] dst, int dstIndex, int stride, float width, float height, float cornerRadius, int cornerCount)
	{	
		// Halved so that the arc centres sit at plus or minus half the straight edges.
		width /= 2;
		height /= 2;
		
		Vector3[] arcCenters = new Vector3[]{new Vector3(width, 0, height), new Vector3(-width, 0, height), new Vector3(-width, 0, -height), new Vector3(width, 0, -height)};
		float arcStartAngle = 0;
		float arcEndAngle = Mathf.PI / 2f;
		for(int i = 0;i < 4;++i)
		{
			MakeArcVertices(dst, dstIndex, stride, cornerRadius, arcCenters[i], arcStartAngle, arcStartAngle + arcEndAngle, cornerCount);
			arcStartAngle += arcEndAngle;
			// Moves past this corner's slots in the interleaved layout, cornerCount*stride
			// entries.
			dstIndex += cornerCount * stride;
		}
	}
	
	private static void MakeArcVertices(Vector3[] dst, int dstIndex, int stride, float radius, Vector3 center, float startAngle, float endAngle, int count)
	{
		float angle = startAngle;
		// count-1 steps so both arc endpoints are included: 6 vertices at 0, 18, 36, 54, 72 and 90
		// degrees.
		float step = (endAngle - startAngle) / (count - 1);
		for(int i = 0;i < count;++i)
		{
			float x = Mathf.Cos(angle) * radius;
			float z = Mathf.Sin(angle) * radius;
			dst[dstIndex] = center + new Vector3(x, 0, z);
			angle += step;
			dstIndex += stride;
		}	
	}
}
