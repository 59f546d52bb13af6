/*
 * Renders a structural model with OpenGL and sets up the camera for that scene. DrawGeometryOnly
 * walks the member list in mw and draws each member as a rectangular box between its two end
 * nodes, as shaded faces, a wireframe, or both, depending on the on_off1 flags.
 * DrawCircleAndPieOnPlane is a standalone helper that draws a partly filled disc with a full
 * outline in any plane. InitGL rebuilds the viewport, the perspective frustum and the look-at
 * camera from the angles and distance held in func, and writes the derived eye or target point
 * back into shared state.
 */
using System;
using System.Linq;
using OpenTK.Graphics.OpenGL;
using GLSharp;

namespace wallstat1
{
    public partial class model_view : Scene
    {
        /// <summary>
        /// Each member's box is built from the cross-section half sizes b and h and the axis
        /// components lx…nz. MemberAxes(i) is called at the start of every iteration, before any of
        /// these fields is read.
        /// </summary>
        void DrawGeometryOnly()
        {
            int i = 0;

            // Members are numbered from 1 to mw.SprInc inclusive, so index 0 of the member arrays
            // is never drawn.
            for (i = 1; i <= mw.SprInc; i++)
            {
                MemberAxes(i);
                // Members whose typ is 105 or 106 get neither faces nor outline, though MemberAxes
                // still runs for them.
                if (on_off1.Surface && mw.typ[i] != 105 && mw.typ[i] != 106)
                {
                    GL.PolygonMode(MaterialFace.Front, PolygonMode.Fill);
                    GL.PolygonMode(MaterialFace.Back, PolygonMode.Fill);
                    // With factor and units of 1, filled faces are pushed slightly deeper wherever
                    // offset fill is enabled. This lets the outline drawn in the next block stay
                    // visible on top of them.
                    GL.PolygonOffset(1.0f, 1.0f);
                    // Material is set for front faces only, so the look of back faces comes from
                    // whatever state was already current.
                    GL.Material(MaterialFace.Front, MaterialParameter.Specular, mat_specular);
                    GL.Material(MaterialFace.Front, MaterialParameter.Shininess, mat_shininess);

                    if (on_off1.material_trans)
                    {
                        GL.Material(MaterialFace.Front, MaterialParameter.Diffuse, mat_diffuse_trans);
                    }
                    else
                    {
                        GL.Material(MaterialFace.Front, MaterialParameter.Diffuse, mat_diffuse);
                    }

                    GL.Begin(BeginMode.Quads);
                    // The end cap at node S_j faces along +(lx,mx,nx) and the cap at S_i along the
                    // opposite direction, so the two caps point away from each other.
                    GL.Normal3(lx, mx, nx);
                    // Each corner is the node position offset by ±b along (ly,my,ny) and ±h along
                    // (lz,mz,nz). For example, a node at the origin with b=0.1, h=0.2, the first
                    // axis (0,1,0) and the second (0,0,1) gives (0,0.1,0.2), (0,0.1,-0.2),
                    // (0,-0.1,-0.2) and (0,-0.1,0.2).
                    GL.Vertex3(mw.x[mw.S_j[i]] + b * ly + h * lz, mw.y[mw.S_j[i]] + b * my + h * mz, mw.z[mw.S_j[i]] + b * ny + h * nz);
                    GL.Vertex3(mw.x[mw.S_j[i]] + b * ly - h * lz, mw.y[mw.S_j[i]] + b * my - h * mz, mw.z[mw.S_j[i]] + b * ny - h * nz);
                    GL.Vertex3(mw.x[mw.S_j[i]] - b * ly - h * lz, mw.y[mw.S_j[i]] - b * my - h * mz, mw.z[mw.S_j[i]] - b * ny - h * nz);
                    GL.Vertex3(mw.x[mw.S_j[i]] - b * ly + h * lz, mw.y[mw.S_j[i]] - b * my + h * mz, mw.z[mw.S_j[i]] - b * ny + h * nz);
                    GL.Normal3(-lx, -mx, -nx);
                    GL.Vertex3(mw.x[mw.S_i[i]] + b * ly + h * lz, mw.y[mw.S_i[i]] + b * my + h * mz, mw.z[mw.S_i[i]] + b * ny + h * nz);
                    GL.Vertex3(mw.x[mw.S_i[i]] + b * ly - h * lz, mw.y[mw.S_i[i]] + b * my - h * mz, mw.z[mw.S_i[i]] + b * ny - h * nz);
                    GL.Vertex3(mw.x[mw.S_i[i]] - b * ly - h * lz, mw.y[mw.S_i[i]] - b * my - h * mz, mw.z[mw.S_i[i]] - b * ny - h * nz);
                    GL.Vertex3(mw.x[mw.S_i[i]] - b * ly + h * lz, mw.y[mw.S_i[i]] - b * my + h * mz, mw.z[mw.S_i[i]] - b * ny + h * nz);
                    // The four side faces join matching corners at S_j and S_i. Each side takes
                    // the normal of the cross-section axis it lies across, in positive and then
                    // negative direction.
                    GL.Normal3(ly, my, ny);
                    GL.Vertex3(mw.x[mw.S_j[i]] + b * ly + h * lz, mw.y[mw.S_j[i]] + b * my + h * mz, mw.z[mw.S_j[i]] + b * ny + h * nz);
                    GL.Vertex3(mw.x[mw.S_j[i]] + b * ly - h * lz, mw.y[mw.S_j[i]] + b * my - h * mz, mw.z[mw.S_j[i]] + b * ny - h * nz);
                    GL.Vertex3(mw.x[mw.S_i[i]] + b * ly - h * lz, mw.y[mw.S_i[i]] + b * my - h * mz, mw.z[mw.S_i[i]] + b * ny - h * nz);
                    GL.Vertex3(mw.x[mw.S_i[i]] + b * ly + h * lz, mw.y[mw.S_i[i]] + b * my + h * mz, mw.z[mw.S_i[i]] + b * ny + h * nz);
                    GL.Normal3(-ly, -my, -ny);
                    GL.Vertex3(mw.x[mw.S_j[i]] - b * ly - h * lz, mw.y[mw.S_j[i]] - b * my - h * mz, mw.z[mw.S_j[i]] - b * ny - h * nz);
                    GL.Vertex3(mw.x[mw.S_j[i]] - b * ly + h * lz, mw.y[mw.S_j[i]] - b * my + h * mz, mw.z[mw.S_j[i]] - b * ny + h * nz);
                    GL.Vertex3(mw.x[mw.S_i[i]] - b * ly + h * lz, mw.y[mw.S_i[i]] - b * my + h * mz, mw.z[mw.S_i[i]] - b * ny + h * nz);
                    GL.Vertex3(mw.x[mw.S_i[i]] - b * ly - h * lz, mw.y[mw.S_i[i]] - b * my - h * mz, mw.z[mw.S_i[i]] - b * ny - h * nz);
                    GL.Normal3(lz, mz, nz);
                    GL.Vertex3(mw.x[mw.S_j[i]] + b * ly + h * lz, mw.y[mw.S_j[i]] + b * my + h * mz, mw.z[mw.S_j[i]] + b * ny + h * nz);
                    GL.Vertex3(mw.x[mw.S_j[i]] - b * ly + h * lz, mw.y[mw.S_j[i]] - b * my + h * mz, mw.z[mw.S_j[i]] - b * ny + h * nz);
                    GL.Vertex3(mw.x[mw.S_i[i]] - b * ly + h * lz, mw.y[mw.S_i[i]] - b * my + h * mz, mw.z[mw.S_i[i]] - b * ny + h * nz);
                    GL.Vertex3(mw.x[mw.S_i[i]] + b * ly + h * lz, mw.y[mw.S_i[i]] + b * my + h * mz, mw.z[mw.S_i[i]] + b * ny + h * nz);
                    GL.Normal3(-lz, -mz, -nz);
                    GL.Vertex3(mw.x[mw.S_j[i]] + b * ly - h * lz, mw.y[mw.S_j[i]] + b * my - h * mz, mw.z[mw.S_j[i]] + b * ny - h * nz);
                    GL.Vertex3(mw.x[mw.S_j[i]] - b * ly - h * lz, mw.y[mw.S_j[i]] - b * my - h * mz, mw.z[mw.S_j[i]] - b * ny - h * nz);
                    GL.Vertex3(mw.x[mw.S_i[i]] - b * ly - h * lz, mw.y[mw.S_i[i]] - b * my - h * mz, mw.z[mw.S_i[i]] - b * ny - h * nz);
                    GL.Vertex3(mw.x[mw.S_i[i]] + b * ly - h * lz, mw.y[mw.S_i[i]] + b * my - h * mz, mw.z[mw.S_i[i]] + b * ny - h * nz);
                    GL.End();
                }

                // The wireframe is drawn independently of the surface, so both can be shown
                // together.
                if (on_off1.Line && mw.typ[i] != 105 && mw.typ[i] != 106)
                {
                    GL.PolygonMode(MaterialFace.Front, PolygonMode.Line);
                    GL.PolygonMode(MaterialFace.Back, PolygonMode.Line);

                    GL.Material(MaterialFace.Front, MaterialParameter.Specular, mat_specular);
                    GL.Material(MaterialFace.Front, MaterialParameter.Shininess, mat_shininess);
                    GL.Material(MaterialFace.Front, MaterialParameter.Diffuse, mat_diffuse_line);

                    GL.LineWidth(0.5f);
                    // Two closed loops trace the end rectangles at S_j and then at S_i, using the
                    // same corner order as the cap quads.
                    GL.Begin(BeginMode.LineLoop);
                    GL.Vertex3(mw.x[mw.S_j[i]] + b * ly + h * lz, mw.y[mw.S_j[i]] + b * my + h * mz, mw.z[mw.S_j[i]] + b * ny + h * nz);
                    GL.Vertex3(mw.x[mw.S_j[i]] + b * ly - h * lz, mw.y[mw.S_j[i]] + b * my - h * mz, mw.z[mw.S_j[i]] + b * ny - h * nz);
                    GL.Vertex3(mw.x[mw.S_j[i]] - b * ly - h * lz, mw.y[mw.S_j[i]] - b * my - h * mz, mw.z[mw.S_j[i]] - b * ny - h * nz);
                    GL.Vertex3(mw.x[mw.S_j[i]] - b * ly + h * lz, mw.y[mw.S_j[i]] - b * my + h * mz, mw.z[mw.S_j[i]] - b * ny + h * nz);
                    GL.End();

                    GL.Begin(BeginMode.LineLoop);
                    GL.Vertex3(mw.x[mw.S_i[i]] + b * ly + h * lz, mw.y[mw.S_i[i]] + b * my + h * mz, mw.z[mw.S_i[i]] + b * ny + h * nz);
                    GL.Vertex3(mw.x[mw.S_i[i]] + b * ly - h * lz, mw.y[mw.S_i[i]] + b * my - h * mz, mw.z[mw.S_i[i]] + b * ny - h * nz);
                    GL.Vertex3(mw.x[mw.S_i[i]] - b * ly - h * lz, mw.y[mw.S_i[i]] - b * my - h * mz, mw.z[mw.S_i[i]] - b * ny - h * nz);
                    GL.Vertex3(mw.x[mw.S_i[i]] - b * ly + h * lz, mw.y[mw.S_i[i]] - b * my + h * mz, mw.z[mw.S_i[i]] - b * ny + h * nz);
                    GL.End();

                    // The four lengthwise edges, one for each sign combination of b and h, connect
                    // each S_j corner to the matching S_i corner.
                    GL.Begin(BeginMode.Lines);
                    GL.Vertex3(mw.x[mw.S_j[i]] + b * ly - h * lz, mw.y[mw.S_j[i]] + b * my - h * mz, mw.z[mw.S_j[i]] + b * ny - h * nz);
                    GL.Vertex3(mw.x[mw.S_i[i]] + b * ly - h * lz, mw.y[mw.S_i[i]] + b * my - h * mz, mw.z[mw.S_i[i]] + b * ny - h * nz);
                    GL.Vertex3(mw.x[mw.S_j[i]] - b * ly + h * lz, mw.y[mw.S_j[i]] - b * my + h * mz, mw.z[mw.S_j[i]] - b * ny + h * nz);
                    GL.Vertex3(mw.x[mw.S_i[i]] - b * ly + h * lz, mw.y[mw.S_i[i]] - b * my + h * mz, mw.z[mw.S_i[i]] - b * ny + h * nz);
                    GL.Vertex3(mw.x[mw.S_j[i]] + b * ly + h * lz, mw.y[mw.S_j[i]] + b * my + h * mz, mw.z[mw.S_j[i]] + b * ny + h * nz);
                    GL.Vertex3(mw.x[mw.S_i[i]] + b * ly + h * lz, mw.y[mw.S_i[i]] + b * my + h * mz, mw.z[mw.S_i[i]] + b * ny + h * nz);
                    GL.Vertex3(mw.x[mw.S_j[i]] - b * ly - h * lz, mw.y[mw.S_j[i]] - b * my - h * mz, mw.z[mw.S_j[i]] - b * ny - h * nz);
                    GL.Vertex3(mw.x[mw.S_i[i]] - b * ly - h * lz, mw.y[mw.S_i[i]] - b * my - h * mz, mw.z[mw.S_i[i]] - b * ny - h * nz);
                    GL.End();
                }
            }
        }

        /// <summary>
        /// Draws a blue pie slice covering ratio01 of a full turn, then a black outline of the
        /// whole circle. Both lie in the plane through the centre with the given normal.
        /// </summary>
        private static void DrawCircleAndPieOnPlane(
            double cx, double cy, double cz,
            double nx, double ny, double nz,   // plane normal
            double radius,
            double ratio01,                      // 0..1 filled part
            double eps,                          // plane offset
            int circleSegments = 64            // resolution
        )
        {
            // A non-positive radius draws nothing. Segment counts below 12 are raised to 12, and
            // the ratio is clamped into 0..1.
            if (radius <= 0) return;
            if (circleSegments < 12) circleSegments = 12;
            if (ratio01 < 0) ratio01 = 0;
            if (ratio01 > 1) ratio01 = 1;

            // Normalize plane normal (to be safe)
            double nLen = Math.Sqrt(nx * nx + ny * ny + nz * nz);
            // A zero-length normal cannot define a plane, so nothing is drawn.
            if (nLen < 1e-12) return;
            nx /= nLen; ny /= nLen; nz /= nLen;

            // Build an orthonormal basis (u, v) spanning the plane:
            // bias is a reference axis; prefer using world Z if possible
            double biasX, biasY, biasZ;
            // The reference axis must not be close to parallel with the normal, or the cross
            // product below would be near zero. When |nz| is 0.9 or more, world Y is used instead
            // of Z.
            if (Math.Abs(nz) < 0.9)
            {
                biasX = 0; biasY = 0; biasZ = 1;   // world Z
            }
            else
            {
                biasX = 0; biasY = 1; biasZ = 0;   // fallback world Y
            }

            // u = normalize(bias × n)
            double uRawX = biasY * nz - biasZ * ny;
            double uRawY = biasZ * nx - biasX * nz;
            double uRawZ = biasX * ny - biasY * nx;

            double uLen = Math.Sqrt(uRawX * uRawX + uRawY * uRawY + uRawZ * uRawZ);
            if (uLen < 1e-12) return;

            uRawX /= uLen;
            uRawY /= uLen;
            uRawZ /= uLen;

            // v = n × u
            double vRawX = ny * uRawZ - nz * uRawY;
            double vRawY = nz * uRawX - nx * uRawZ;
            double vRawZ = nx * uRawY - ny * uRawX;

            // Offset center slightly along plane normal to avoid z-fighting
            cx += nx * eps;
            cy += ny * eps;
            cz += nz * eps;

            // 1) Draw filled pie (blue) from 0 to ratio01
            if (ratio01 > 0)
            {
                // Example: 64 segments with ratio 0.3 gives ceil(19.2)=20 segments over a sweep of
                // 0.6π, so the fan has the centre plus 21 rim points. Very small ratios still get
                // at least 2 segments.
                int filledSegments = (int)Math.Ceiling(circleSegments * ratio01);
                if (filledSegments < 2) filledSegments = 2;
                double sweep = 2.0 * Math.PI * ratio01;

                GL.Color3(0.0, 0.0, 1.0); // blue
                GL.Begin(BeginMode.TriangleFan);
                GL.Vertex3(cx, cy, cz);
                for (int s = 0; s <= filledSegments; s++)
                {
                    double t = (double)s / filledSegments;
                    double angle = sweep * t;
                    double cs = Math.Sin(angle);
                    double cc = Math.Cos(angle);

                    // Rim points are radius·(u·sin + v·cos), so the pie starts on the v direction
                    // and grows toward u.
                    double px = cx + radius * (uRawX * cs + vRawX * cc);
                    double py = cy + radius * (uRawY * cs + vRawY * cc);
                    double pz = cz + radius * (uRawZ * cs + vRawZ * cc);
                    GL.Vertex3(px, py, pz);
                }
                GL.End();
            }

            // 2) Draw full outline (black) for the entire circle
            GL.LineWidth(1.5f);
            GL.Color3(0.0, 0.0, 0.0);
            GL.Begin(BeginMode.LineLoop);
            // Only circleSegments distinct points are emitted, at 0 up to just below 2π. LineLoop
            // closes the last point back to the first.
            for (int i = 0; i < circleSegments; i++)
            {
                double angle = 2.0 * Math.PI * i / circleSegments;
                double cs = Math.Sin(angle);
                double cc = Math.Cos(angle);

                double px = cx + radius * (uRawX * cs + vRawX * cc);
                double py = cy + radius * (uRawY * cs + vRawY * cc);
                double pz = cz + radius * (uRawZ * cs + vRawZ * cc);
                GL.Vertex3(px, py, pz);
            }
            GL.End();
        }


        void InitGL()
        {
            // The viewport and the scissor box both cover the full window of w_width by w_height.
            GL.Viewport(0, 0, w_width, w_height);
            GL.Scissor(0, 0, w_width, w_height);
            
            GL.MatrixMode(MatrixMode.Projection);
            GL.LoadIdentity();

            // The near plane spans ±1 horizontally and ±height/width vertically. For an 800×600
            // window this gives ±0.75.
            aspectRatio = (Double)w_height / (Double)w_width;
            GL.Frustum(-1.0, 1.0, -aspectRatio, aspectRatio, func.nearZ, func.farZ);

            // The direction (cosθ·cosφ, sinθ·cosφ, sinφ) is a unit vector, and fov is the
            // eye-to-target distance. In walk mode the eye in view stays fixed and the target cnt
            // is placed in front of it. Otherwise the target stays fixed and the eye orbits it.
            if (func.walk)
            {
                func.cnt[0] = view[0] - func.fov * Math.Cos(func.thetaC) * Math.Cos(func.phaiC);
                func.cnt[1] = view[1] - func.fov * Math.Sin(func.thetaC) * Math.Cos(func.phaiC);
                func.cnt[2] = view[2] - func.fov * Math.Sin(func.phaiC);
            }
            else
            {
                // Example: cnt at the origin with θ=0, φ=0 and fov=10 puts the eye at (10,0,0).
                view[0] = func.cnt[0] + func.fov * Math.Cos(func.thetaC) * Math.Cos(func.phaiC);
                view[1] = func.cnt[1] + func.fov * Math.Sin(func.thetaC) * Math.Cos(func.phaiC);
                view[2] = func.cnt[2] + func.fov * Math.Sin(func.phaiC);
            }

            // With d = cnt − view, this equals |d|²·Z − dz·d, the part of world Z perpendicular to
            // the viewing direction. Its dot product with d is zero. In the example, d=(−10,0,0)
            // gives up=(0,0,100).
            up[0] = -(func.cnt[0] - view[0]) * (func.cnt[2] - view[2]);
            up[1] = -(func.cnt[1] - view[1]) * (func.cnt[2] - view[2]);
            up[2] = (func.cnt[0] - view[0]) * (func.cnt[0] - view[0]) + (func.cnt[1] - view[1]) * (func.cnt[1] - view[1]);

            // Dividing by the length makes up a unit vector, so the example becomes (0,0,1).
            norm = Math.Sqrt(up[0] * up[0] + up[1] * up[1] + up[2] * up[2]);
            for (int i = 0; i < 3; i++)
            {
                up[i] /= norm;
            }

            // The double-precision eye, target and up values are narrowed to float for cam.LookAt.
            cam.LookAt((float)view[0], (float)view[1], (float)view[2], (float)func.cnt[0], (float)func.cnt[1], (float)func.cnt[2], (float)up[0], (float)up[1], (float)up[2]);
        }
    }
}
