/*
 * Provides CPU image filters for Unity textures: each public Set method reads the source texture,
 * computes a new colour for each pixel, block or neighbourhood, and writes it into a newly
 * allocated ARGB32 texture with mipmaps, calling Apply before returning it, so the source texture
 * is not written to. Per-pixel filters work on the flat array from GetPixels. Kernel filters fill
 * a Matrix3x3 and hand it to Convolution3, which weights the neighbourhood, divides by Factor,
 * adds Offset and clamps on a 0 to 256 scale. Several filters rebuild colours with the
 * three-argument Color constructor, which sets alpha to 1.
 */
using UnityEngine;

public static class ImageProcess {
	/// <summary>
	/// Blurs the whole texture by passing a rectangle that covers every pixel.
	/// </summary>
	public static Texture2D SetBlur(Texture2D t, int size) {
		return ImageProcess.SetBlur(t, size, new Rect(0.0f, 0.0f, t.width, t.height));
	}

	/// <summary>
	/// For every start position in the rectangle, the size-by-size block reaching right and up is
	/// averaged and painted over that block; later positions overwrite earlier ones, so each pixel
	/// ends up holding the average of the block that starts at itself. Pixels outside the rectangle
	/// are not written and keep the new texture's initial contents, and alpha becomes 1.
	/// </summary>
	public static Texture2D SetBlur(Texture2D t, int size, Rect rectangle) {
		Texture2D nt = new Texture2D(t.width, t.height, TextureFormat.ARGB32, true);
		float r = 0f;
		float g = 0f;
		float b = 0f;
		float cy = 0f;

		for (float x2 = rectangle.x; x2 < rectangle.x + rectangle.width; x2 = x2 + 1) {
			for (float y2 = rectangle.y; y2 < rectangle.y + rectangle.height; y2 = y2 + 1) {
				r = 0f;
				g = 0f;
				b = 0f;
				cy = 0f;
				// Samples are clipped only to the texture, so fewer are averaged near the right or
				// top edge: with size 3, a pixel in the last column averages 1 by 3 samples
				// instead of 9, and cy counts them for the division. size must be at least 1, or
				// nothing is summed.
				for (int x = (int) x2; x < x2 + size && x < t.width; x++) {
					for (int y = (int) y2; y < y2 + size && y < t.height; y++) {
						Color c = t.GetPixel(x, y);
						r += c.r;
						g += c.g;
						b += c.b;
						cy = cy + 1f;
					}
				}
				r /= cy;
				g /= cy;
				b /= cy;
				// The write is also clipped to the rectangle, so the blur does not spill outside
				// it.
				for (int x = (int) x2; x < x2 + size && x < t.width && x < rectangle.x + rectangle.width; x++) {
					for (int y = (int) y2; y < y2 + size && y < t.height && y < rectangle.y + rectangle.height; y++) {
						nt.SetPixel(x, y, new Color(r, g, b));
					}
				}
			}
		}
		nt.Apply();
		return nt;
	}

	public static Texture2D SetSepia(Texture2D t) {
		Texture2D nt = new Texture2D(t.width, t.height, TextureFormat.ARGB32, true);
		Color[] pixels = t.GetPixels();
		Color vct;
		for (int i = 0; i < pixels.Length; i++) {
			float a = pixels[i].a;
			// Weighted luma with the 0.299, 0.587 and 0.114 coefficients gives the gray level that
			// the tint is built from.
			float rgb = pixels[i].r * 0.299f + pixels[i].g * 0.587f + pixels[i].b * 0.114f;
			vct = new Color(rgb, rgb, rgb);
			// Red keeps the gray level while green and blue are scaled down, so gray 0.5 becomes
			// (0.5, 0.475, 0.41); the original alpha is restored.
			pixels[i] = new Color(vct.r * 1f, vct.g * 0.95f, vct.b * 0.82f, a);
		}
		nt.SetPixels(pixels);
		nt.Apply();
		return nt;
	}

	public static Texture2D SetGreyscale(Texture2D t) {
		// Alternate spelling; it only forwards.
		return ImageProcess.SetGrayscale(t);
	}

	public static Texture2D SetGrayscale(Texture2D t) {
		Texture2D nt = new Texture2D(t.width, t.height, TextureFormat.ARGB32, true);
		Color[] pixels = t.GetPixels();
		for (int i = 0; i < pixels.Length; i++) {
			// Unweighted mean of the three channels; the three-argument Color sets alpha to 1.
			pixels[i] = new Color((pixels[i].r + pixels[i].g + pixels[i].b) / 3f, (pixels[i].r + pixels[i].g + pixels[i].b) / 3f, (pixels[i].r + pixels[i].g + pixels[i].b) / 3f);
		}
		nt.SetPixels(pixels);
		nt.Apply();
		return nt;
	}

	public static Texture2D SetFlip(Texture2D t, bool vertical, bool horizontal) {
		Texture2D nt = new Texture2D(t.width, t.height, TextureFormat.ARGB32, true);
		// Horizontal alone mirrors x, so column 0 moves to column width - 1; vertical alone
		// mirrors y.
		if (horizontal && !vertical) {
			for (int x = 0; x < t.width; x++) {
				for (int y = 0; y < t.height; y++) {
					Color c = t.GetPixel(x, y);
					nt.SetPixel(t.width - 1 - x, y, c);
				}
			}
		}
		else if (vertical && !horizontal) {
			for (int x = 0; x < t.width; x++) {
				for (int y = 0; y < t.height; y++) {
					Color c = t.GetPixel(x, y);
					nt.SetPixel(x, t.height - 1 - y, c);
				}
			}
		}
		else {
			// Reached when both flags are set, which mirrors both axes (a half turn), or when
			// neither is set, which copies the texture unchanged.
			for (int x = 0; x < t.width; x++) {
				for (int y = 0; y < t.height; y++) {
					Color c = t.GetPixel(x, y);
					nt.SetPixel(horizontal ? t.width - 1 - x : x, vertical ? t.height - 1 - y : y, c);
				}
			}
		}
		nt.Apply();
		return nt;
	}

	/// <summary>
	/// Replaces each size-by-size tile with the colour of its centre pixel; size must be at least 1
	/// so the tile loops advance.
	/// </summary>
	public static Texture2D SetPixelate(Texture2D t, int size) {
		Texture2D nt = new Texture2D(t.width, t.height, TextureFormat.ARGB32, true);
		Rect rectangle = new Rect(0.0f, 0.0f, t.width, t.height);
		for (int x2 = (int) rectangle.x; x2 < rectangle.x + rectangle.width && x2 < t.width; x2 = x2 + size) {
			for (int y2 = (int) rectangle.y; y2 < rectangle.y + rectangle.height && y2 < t.height; y2 = y2 + size) {
				int halfX = size/2;
				int halfY = size/2;
				// Pulls the sample point back inside a tile that overhangs the edge: with width 10
				// and size 4, the tile at x2 8 starts with halfX 2, reaches column 10, so halfX
				// drops to 1 and column 9 is sampled.
				while (x2 + halfX >= t.width) {
					halfX--;
				}
				while (y2 + halfY >= t.height) {
					halfY--;
				}
				Color pxlCol = t.GetPixel(x2 + halfX, y2 + halfY);

				for (int x = x2; x < x2 + size && x < t.width; x++) {
					for (int y = y2; y < y2 + size && y < t.height; y++) {
						nt.SetPixel(x, y, pxlCol);
					}
				}
			}
		}
		nt.Apply();
		return nt;
	}

	/// <summary>
	/// Writes the same unweighted channel mean as SetGrayscale, but pixel by pixel through GetPixel
	/// and SetPixel; no threshold is applied and alpha becomes 1.
	/// </summary>
	public static Texture2D SetBlackWhite(Texture2D t) {
		Texture2D nt = new Texture2D(t.width, t.height, TextureFormat.ARGB32, true);
		Rect rectangle = new Rect(0.0f, 0.0f, t.width, t.height);
		for (int x = (int) rectangle.x; x < rectangle.x + rectangle.width && x < t.width; x++) {
			for (int y = (int)rectangle.y; y < rectangle.y + rectangle.height && y < t.height; y++) {
				Color c = t.GetPixel(x, y);
				nt.SetPixel(x, y, new Color((c.r + c.g + c.b)/3, (c.r + c.g + c.b) / 3, (c.r + c.g + c.b) / 3));
			}
		}
		nt.Apply();
		return nt;
	}

	public static Texture2D SetBoxBlur(Texture2D t) {
		// All nine weights are 1 and Factor is 9, so each output is the plain mean of the 3-by-3
		// neighbourhood.
		Matrix3x3 matrix = new Matrix3x3(3);
		matrix.SetAll(1f);
		matrix.Factor = 9;
		matrix.Offset = 0;
		return ImageProcess.Convolution3(t, matrix);
	}

	/// <summary>
	/// Same kernel with a caller-chosen divisor and bias on the 0 to 256 scale; factor 9 and offset
	/// 0 match the one-argument overload.
	/// </summary>
	public static Texture2D SetBoxBlur(Texture2D t, int factor, int offset) {
		Matrix3x3 matrix = new Matrix3x3(3);
		matrix.SetAll(1f);
		matrix.Factor = factor;
		matrix.Offset = offset;
		return ImageProcess.Convolution3(t, matrix);
	}

	public static Texture2D SetNegative(Texture2D t) {
		Texture2D nt = new Texture2D(t.width, t.height, TextureFormat.ARGB32, true);
		Color[] pixels = t.GetPixels();
		Color vct;
		for (int i = 0; i < pixels.Length; i++) {
			vct = pixels[i];
			// Inverts each channel, so 0.2 becomes 0.8, and resets alpha to 1.
			pixels[i] = new Color(1f - vct.r, 1f - vct.g, 1f - vct.b);
		}
		nt.SetPixels(pixels);
		nt.Apply();
		return nt;
	}

	public static Texture2D SetColorize(Texture2D t, bool increase) {
		Texture2D nt = new Texture2D(t.width, t.height, TextureFormat.ARGB32, true);
		Color[] pixels = t.GetPixels();
		// One random amount per call is added to or subtracted from every channel of every pixel,
		// so the whole image shifts evenly; results are not clamped here and alpha becomes 1.
		float amount = Random.Range(0f, 0.5f);
		for (int i = 0; i < pixels.Length; i ++) {
			if (increase == true) {
				pixels[i] = new Color(pixels[i].r + amount, pixels[i].g + amount, pixels[i].b + amount);
			}
			else {
				pixels[i] = new Color(pixels[i].r - amount, pixels[i].g - amount, pixels[i].b - amount);
			}
		}
		nt.SetPixels(pixels);
		nt.Apply();
		return nt;
	}

	/// <summary>
	/// Integer amounts are on a 256 scale, so r = 64 shifts red by 0.25.
	/// </summary>
	public static Texture2D SetColorize(Texture2D t, int r, int g, int b, bool increase) {
		Texture2D nt = new Texture2D(t.width, t.height, TextureFormat.ARGB32, true);
		Color[] pixels = t.GetPixels();
		// converted to: r / 256, g / 256, b / 256
		for (int i = 0; i < pixels.Length; i ++) {
			if (increase == true) {
				pixels[i] = new Color(pixels[i].r + r/256f, pixels[i].g + g/256f, pixels[i].b + b/256f);
			}
			else {
				pixels[i] = new Color(pixels[i].r - r/256f, pixels[i].g - g/256f, pixels[i].b - b/256f);
			}
		}
		nt.SetPixels(pixels);
		nt.Apply();
		return nt;
	}

	/// <summary>
	/// Float amounts are used directly in colour units.
	/// </summary>
	public static Texture2D SetColorize(Texture2D t, float r, float g, float b, bool increase) {
		Texture2D nt = new Texture2D(t.width, t.height, TextureFormat.ARGB32, true);
		Color[] pixels = t.GetPixels();
		
		for (int i = 0; i < pixels.Length; i ++) {
			if (increase == true) {
				pixels[i] = new Color(pixels[i].r + r, pixels[i].g + g, pixels[i].b + b);
			}
			else {
				pixels[i] = new Color(pixels[i].r - r, pixels[i].g - g, pixels[i].b - b);
			}
		}
		nt.SetPixels(pixels);
		nt.Apply();
		return nt;
	}
	
	public static Texture2D SetContrast(Texture2D t, float amount) {
		Texture2D nt = new Texture2D(t.width, t.height, TextureFormat.ARGB32, true);
		// The multiplier is 1 over amount squared: amount 2 gives 0.25 and flattens contrast,
		// while amount 0.5 gives 4 and raises it.
		amount *= amount;
		amount = 1/amount;
		Color[] pixels = t.GetPixels();
		Color col;
		float a, r, g, b;
		
		for (int i = 0; i < pixels.Length; i ++) {
			col = pixels[i];
			a = col.a;
			// Each channel is centred on 0.5, scaled, shifted back, reduced by 1 percent and
			// clamped to 0..1; with multiplier 4, a channel of 0.75 gives about 1.485 and is
			// clamped to 1.
			r = ((col.r/0.9999f)-0.5f)*amount+0.5f;
			r*=0.99f;
			if (r > 1f) {
				r = 1f;
			}
			else if (r < 0) {
				r = 0f;
			}
			g = ((col.g/0.9999f)-0.5f)*amount+0.5f;
			g*=0.99f;
			if (g > 1f) {
				g = 1f;
			}
			else if (g < 0) {
				g = 0f;
			}
			b = ((col.b/0.9999f)-0.5f)*amount+0.5f;
			b*=0.99f;
			if (b > 1f) {
				b = 1f;
			}
			else if (b < 0) {
				b = 0f;
			}
			pixels[i] = new Color(r, g, b, a);
		}
		nt.SetPixels(pixels);
		nt.Apply();
		return nt;
	}

	/// <summary>
	/// Quantises every channel to multiples of offset on a 0 to 256 scale.
	/// </summary>
	public static Texture2D SetDecreaseColourDepth(Texture2D t, float offset) {
		Texture2D nt = new Texture2D(t.width, t.height, TextureFormat.ARGB32, true);
		Color[] pixels = t.GetPixels();
		Color col;
		float a, r, g, b;
		
		for (int i = 0; i < pixels.Length; i ++) {
			col = pixels[i];
			// Alpha is multiplied by 256 here and divided by 256 below, so it comes through
			// unchanged.
			a = col.a * 256;
			// Adding offset/2 and removing the remainder rounds to the nearest multiple, and then
			// 1 is subtracted: offset 64 and red 0.5 give 160 - 32 - 1 = 127, about 0.496 after
			// division. Results below 0 are raised to 0.
			r = (col.r * 256 + offset/2) - ((col.r * 256) + offset/ 2) % offset - 1f;
			if (r < 0) {
				r = 0;
			}
			g = (col.g * 256 + offset/2) - ((col.g * 256) + offset/ 2) % offset - 1f;
			if (g < 0) {
				g = 0;
			}
			b = (col.b * 256 + offset/2) - ((col.b * 256) + offset/ 2) % offset - 1f;
			if (b < 0) {
				b = 0;
			}
			
			pixels[i] = new Color(r/256, g/256, b/256, a/256);
		}
		nt.SetPixels(pixels);
		nt.Apply();
		return nt;
	}
	
	public static Texture2D SetEmboss(Texture2D t) {
		Matrix3x3 matrix = new Matrix3x3(3);
		// Every cell is then overwritten with the 4-neighbour kernel that SetEdgeDetection also
		// uses. Its weights sum to 0, so offset 127 maps flat areas to 127/256 (mid-gray), and
		// edges come out lighter or darker.
		matrix.SetAll(-1);
		matrix.matrix[0,0] = 0;
		matrix.matrix[1,0] = 1;
		matrix.matrix[2,0] = 0;
		matrix.matrix[0,1] = 1;
		matrix.matrix[1,1] = -4;
		matrix.matrix[2,1] = 1;
		
		matrix.matrix[0,2] = 0;
		matrix.matrix[1,2] = 1;
		matrix.matrix[2,2] =	0;
		matrix.Factor = 4;
		matrix.Offset = 127;
		
		return ImageProcess.Convolution3(t, matrix);
	}

	public static Texture2D SetEmboss2(Texture2D t) {
		Matrix3x3 matrix = new Matrix3x3(3);
		// Eight weights of -1 around a centre of 9 sum to 1, so a flat area of 0.5 gives 128 / 4 +
		// 127 = 159, about 0.62.
		matrix.SetAll(-1f);
		
		matrix.matrix[1,1] = 9;
		matrix.Factor = 4;
		matrix.Offset = 127;
		
		return ImageProcess.Convolution3(t, matrix);
	}

	public static Texture2D SetEdgeDetection(Texture2D t) {
		Matrix3x3 matrix = new Matrix3x3(3);
		// The weights sum to 0, so flat areas become black; negative responses are clamped to 0.
		matrix.SetAll(0f);
		
		matrix.matrix[0,0] = 0;
		matrix.matrix[1,0] = 1;
		matrix.matrix[2,0] = 0;
		matrix.matrix[0,1] = 1;
		matrix.matrix[1,1] = -4;
		matrix.matrix[2,1] = 1;
		
		matrix.matrix[0,2] = 0;
		matrix.matrix[1,2] = 1;
		matrix.matrix[2,2] =	0;
		matrix.Factor = 4;
		matrix.Offset = 0;
		
		return ImageProcess.Convolution3(t, matrix);
	}

	/// <summary>
	/// Same kernel with a caller-chosen divisor and bias.
	/// </summary>
	public static Texture2D SetEdgeDetection(Texture2D t, int factor, int offset) {
		Matrix3x3 matrix = new Matrix3x3(3);
		matrix.SetAll(0f);
		
		matrix.matrix[0,0] = 0;
		matrix.matrix[1,0] = 1;
		matrix.matrix[2,0] = 0;
		matrix.matrix[0,1] = 1;
		matrix.matrix[1,1] = -4;
		matrix.matrix[2,1] = 1;
		
		matrix.matrix[0,2] = 0;
		matrix.matrix[1,2] = 1;
		matrix.matrix[2,2] =	0;
		matrix.Factor = factor;
		matrix.Offset = offset;
		
		return ImageProcess.Convolution3(t, matrix);
	}

	public static Texture2D SetEdgeEnhance(Texture2D t) {
		Matrix3x3 matrix = new Matrix3x3(3);
		matrix.SetAll(0f);
		// The weights give the centre minus its left neighbour (matrix[0,1] weights the pixel at x
		// - 1), divided by 4, so flat areas turn black.
		matrix.matrix[0,1] = -1;
		matrix.matrix[1,1] = 1;
		matrix.Factor = 4;
		matrix.Offset = 0;
		return ImageProcess.Convolution3(t, matrix);
	}

	public static Texture2D SetNoise2(Texture2D t) {
		Matrix3x3 matrix = new Matrix3x3(3);
		matrix.SetAll(0f);
		matrix.matrix[0,1] = -1;
		matrix.matrix[1,1] = 1;
		// Same left-difference kernel as SetEdgeEnhance, but not divided, so differences show at
		// full strength.
		matrix.Factor = 1;
		matrix.Offset = 0;
		return ImageProcess.Convolution3(t, matrix);
	}

	public static Texture2D SetNoise(Texture2D t, float amount) {
		Texture2D nt = new Texture2D(t.width, t.height, TextureFormat.ARGB32, true);
		Color[] pixels = t.GetPixels();
		float r, g, b, a;
		Color col;
		for (int i = 0; i < pixels.Length; i++) {
			col = pixels[i];
			a = col.a;
			// Each channel gets its own uniform offset in [-amount, amount], clamped to 0..1;
			// alpha is kept.
			r = col.r + Random.Range(-amount, amount);
			g = col.g + Random.Range(-amount, amount);
			b = col.b + Random.Range(-amount, amount);
			if (r > 1f) {
				r = 1f;
			}
			else if (r < 0f) {
				r = 0;
			}
			if (g > 1f) {
				g = 1f;
			}
			else if (g < 0f) {
				g = 0;
			}
			if (b > 1f) {
				b = 1f;
			}
			else if (b < 0f) {
				b = 0;
			}
			
			
			pixels[i] = new Color(r, g, b, a);
		}
		nt.SetPixels(pixels);
		nt.Apply();
		return nt;
	}

	public static Texture2D SetRotateChannels(Texture2D t) {
		Texture2D nt = new Texture2D(t.width, t.height, TextureFormat.ARGB32, true);
		Color[] pixels = t.GetPixels();
		for (int i = 0; i < pixels.Length; i++) {
			// Red takes green, green takes blue and blue takes the old red, so pure red (1, 0, 0)
			// becomes (0, 0, 1). Alpha is untouched because the array element is edited in place.
			float tempred = pixels[i].r;
			pixels[i].r = pixels[i].g;
			pixels[i].g = pixels[i].b;
			pixels[i].b = tempred;
		}
		nt.SetPixels(pixels);
		nt.Apply();
		return nt;
	}

	public static Texture2D SetSharpen(Texture2D t, float amount) {
		Matrix3x3 matrix = new Matrix3x3(3);
		matrix.SetAll(1f);
		
		matrix.matrix[0,0] = 0;
		matrix.matrix[1,0] = -2;
		matrix.matrix[2,0] = 0;
		matrix.matrix[0,1] = -2;
		matrix.matrix[1,1] = amount;
		matrix.matrix[2,1] = -2;
		
		matrix.matrix[0,2] = 0;
		matrix.matrix[1,2] = -2;
		matrix.matrix[2,2] = 0;
		
		// The weights sum to amount - 8, so dividing by that sum leaves flat areas unchanged;
		// amount must not be 8, which would make the divisor zero. Offset stays at its default of
		// 1.
		matrix.Factor = amount - 8;
		
		return ImageProcess.Convolution3(t, matrix);
	}

	public static Texture2D SetGaussianBlur(Texture2D t, float amount) {
		Matrix3x3 matrix = new Matrix3x3(3);
		matrix.SetAll(1);
		matrix.matrix[0,0] = amount/4;
		matrix.matrix[1,0] = amount/2;
		matrix.matrix[2,0] = amount/4;
		matrix.matrix[0,1] = amount/2;
		matrix.matrix[1,1] = amount;
		matrix.matrix[2,1] = amount/2;
		
		matrix.matrix[0,2] = amount/4;
		matrix.matrix[1,2] = amount/2;
		matrix.matrix[2,2] =	amount/4;
		// Corner, edge and centre weights of amount/4, amount/2 and amount sum to amount * 4, so
		// amount cancels out and any non-zero value gives the same 1-2-1 weighted blur. Offset
		// stays at its default of 1.
		matrix.Factor = amount * 4;
		
		return ImageProcess.Convolution3(t, matrix);
	}

	public static Texture2D SetMatrix3(Texture2D t, float value, int factor, int offset) {
		Matrix3x3 matrix = new Matrix3x3(3);
		matrix.SetAll(value);
		matrix.Factor = factor;
		// Offset is capped at 127 but has no lower bound.
		if (offset > 127){
			offset = 127;
		}
		matrix.Offset = offset;
		return ImageProcess.Convolution3(t, matrix);
	}

	public static Texture2D SetOnlyBlue(Texture2D t) {
		Texture2D nt = new Texture2D(t.width, t.height, TextureFormat.ARGB32, true);
		Color[] pixels = t.GetPixels();
		for (int i = 0; i < pixels.Length; i++) {
			pixels[i] = new Color(0, 0, pixels[i].b);
		}
		nt.SetPixels(pixels);
		nt.Apply();
		return nt;
	}

	public static Texture2D SetOnlyGreen(Texture2D t) {
		Texture2D nt = new Texture2D(t.width, t.height, TextureFormat.ARGB32, true);
		Color[] pixels = t.GetPixels();
		for (int i = 0; i < pixels.Length; i++) {
			pixels[i] = new Color(0, pixels[i].g, 0);
		}
		nt.SetPixels(pixels);
		nt.Apply();
		return nt;
	}

	public static Texture2D SetOnlyRed(Texture2D t) {
		Texture2D nt = new Texture2D(t.width, t.height, TextureFormat.ARGB32, true);
		Color[] pixels = t.GetPixels();
		for (int i = 0; i < pixels.Length; i++) {
			pixels[i] = new Color(pixels[i].r, 0, 0);
		}
		nt.SetPixels(pixels);
		nt.Apply();
		return nt;
	}

	public static Texture2D SetTreshold(Texture2D t, int size) {
		Texture2D nt = new Texture2D(t.width, t.height, TextureFormat.ARGB32, true);
		Color[] pixels = t.GetPixels();
		Color col;
		int gray;
		for (int i = 0; i < pixels.Length; i++) {
			col = pixels[i];
			// Alpha counts as a fourth channel in the mean, so an opaque 0.5 gray scores (127.5 *
			// 3 + 255) / 4, truncated to 159, before it is compared with size.
			gray = (int)((col.r*255f + col.g*255f + col.b*255f + col.a*255f) / 4f);
			if (gray < size) {
				pixels[i] = Color.black;
			}
			else {
				pixels[i] = Color.white;
			}
		}

		nt.SetPixels(pixels);
		nt.Apply();
		return nt;
	}

	public static Texture2D SetBrightness(Texture2D t, float brightness) {
		Texture2D nt = new Texture2D(t.width, t.height, TextureFormat.ARGB32, true);
		Color[] pixels = t.GetPixels();
		float r, g, b;
		Color col;
		for (int i = 0; i < pixels.Length; i ++) {
			col = pixels[i];
			r = col.r + brightness;
			g = col.g + brightness;
			b = col.b + brightness;
			
			// Negative results are raised to 0.01 rather than 0, while a channel that lands
			// exactly on 0 stays 0.
			if (r < 0) r = 0.01f;
			if (r > 1f) r = 1f;
			
			if (g < 0) g = 0.01f;
			if (g > 1f) g = 1f;
			
			if (b < 0) b = 0.01f;
			if (b > 1f) b = 1f;
			
			pixels[i] = new Color(r, g, b, col.a);
		}
		nt.SetPixels(pixels);
		nt.Apply();
		return nt;
	}

	public static Texture2D SetGamma(Texture2D t, double red, double green, double blue) {
		Texture2D nt = new Texture2D(t.width, t.height, TextureFormat.ARGB32, true);
		// One 256-entry lookup table per channel; each channel value is scaled to an index from 0
		// to 255, and the table entry is scaled back.
		byte[] redArray = ImageProcess.NewGammaArray(red);
		byte[] greenArray = ImageProcess.NewGammaArray(green);
		byte[] blueArray = ImageProcess.NewGammaArray(blue);
		Color[] pixels = t.GetPixels();
		for (int i = 0; i < pixels.Length; i++) {
			pixels[i] = new Color(redArray[(int)(pixels[i].r * 255)] / 255f, greenArray[(int)(pixels[i].g * 255)] / 255f, blueArray[(int)(pixels[i].b * 255)] / 255f, pixels[i].a);
		}
		nt.SetPixels(pixels);
		nt.Apply();
		return nt;
	}

	private static byte[] NewGammaArray(double color) {
		byte[] gammaArray = new byte[256];
		for (int i = 0; i < 256; i++) {
			// Entry i is 255 * (i / 255)^(1 / color), rounded and capped at 255; with color 2,
			// entry 64 becomes 128, so values above 1 brighten midtones.
			gammaArray[i] = (byte)System.Math.Min(255, (int)((255.0 * System.Math.Pow(i / 255.0, 1.0 / color)) + 0.5));
		}
		return gammaArray;
	}

	/// <summary>
	/// matrix[i, j] weights the pixel at (x + i - 1, y + j - 1). Each channel is scaled to 0..256,
	/// and the weighted sum is divided by Factor, offset by Offset and clamped to 0..255 before
	/// scaling back; alpha comes from the centre pixel.
	/// </summary>
	public static Texture2D Convolution3(Texture2D t, Matrix3x3 m) {
		Texture2D nt = new Texture2D(t.width, t.height, TextureFormat.ARGB32, true);
		Color[,] Cl = new Color[3,3];
		float a, r, g, b;
		for (int x = 0; x < t.width; x++) {
			for (int y = 0; y < t.height; y++) {
				// Neighbours past the border are read through GetPixel, which clamps or repeats
				// coordinates according to the texture's wrap mode.
				Cl[0,0] = t.GetPixel(x-1, y-1);
				Cl[0,1] = t.GetPixel(x-1, y);
				Cl[0,2] = t.GetPixel(x-1, y+1);
				Cl[1,0] = t.GetPixel(x, y-1);
				Cl[1,1] = t.GetPixel(x, y);
				Cl[1,2] = t.GetPixel(x, y+1);
				Cl[2,0] = t.GetPixel(x+1, y-1);
				Cl[2,1] = t.GetPixel(x+1, y);
				Cl[2,2] = t.GetPixel(x+1, y+1);
				a = Cl[1,1].a;
				r = (Cl[0,0].r*256*m.matrix[0,0] + Cl[1,0].r*256*m.matrix[1,0] + Cl[2,0].r*256*m.matrix[2,0] + Cl[0,1].r*256*m.matrix[0,1] + Cl[1,1].r*256*m.matrix[1,1] + Cl[2,1].r*256*m.matrix[2,1] + Cl[0,2].r*256*m.matrix[0,2] + Cl[1,2].r*256*m.matrix[1,2] + Cl[2,2].r*256*m.matrix[2,2])/m.Factor + m.Offset;
				if (r < 0) {
					r = 0;
				} else if (r > 255) {
					r = 255;
				}
				g = (Cl[0,0].g*256*m.matrix[0,0] + Cl[1,0].g*256*m.matrix[1,0] + Cl[2,0].g*256*m.matrix[2,0] + Cl[0,1].g*256*m.matrix[0,1] + Cl[1,1].g*256*m.matrix[1,1] + Cl[2,1].g*256*m.matrix[2,1] + Cl[0,2].g*256*m.matrix[0,2] + Cl[1,2].g*256*m.matrix[1,2] + Cl[2,2].g*256*m.matrix[2,2])/m.Factor + m.Offset;
				if (g < 0) {
					g = 0;
				} else if (g > 255) {
					g = 255;
				}
				b = (Cl[0,0].b*256*m.matrix[0,0] + Cl[1,0].b*256*m.matrix[1,0] + Cl[2,0].b*256*m.matrix[2,0] + Cl[0,1].b*256*m.matrix[0,1] + Cl[1,1].b*256*m.matrix[1,1] + Cl[2,1].b*256*m.matrix[2,1] + Cl[0,2].b*256*m.matrix[0,2] + Cl[1,2].b*256*m.matrix[1,2] + Cl[2,2].b*256*m.matrix[2,2])/m.Factor + m.Offset;
				if (b < 0) {
					b = 0;
				} else if (b > 255) {
					b = 255;
				}
				// Channels were scaled by 256 but clamped at 255, so a full channel of 1 comes
				// back as 255/256.
				nt.SetPixel(x, y, new Color(r/256, g/256, b/256, a));
			}
		}
		nt.Apply();
		return nt;
	}

	/// <summary>
	/// Logs the exception's text and then each property on its own line, between marker lines.
	/// </summary>
	public static void ExceptionDetails(System.Exception e) {
		Debug.Log("-----ExceptionDetails-----");
		Debug.Log(e.ToString());
		Debug.Log("InnerException: " + e.InnerException);
		Debug.Log("Message: " + e.Message);
		Debug.Log("Source: " + e.Source);
		Debug.Log("StackTrace: " + e.StackTrace);
		Debug.Log("TargetSite: " + e.TargetSite);
		Debug.Log("--------------------------");
	}
}

/// <summary>
/// Kernel for Convolution3: the weights, the divisor Factor and the bias Offset added after
/// division, both on the 0 to 256 scale; Factor and Offset default to 1.
/// </summary>
public class Matrix3x3 {
	public float[,] matrix;
	public int msize = 3;
	public float Factor = 1;
	public float Offset = 1;
	/// <summary>
	/// msize is set to 3 while the array is size by size, so SetAll needs a size of at least 3;
	/// each call in ImageProcess passes 3.
	/// </summary>
	public Matrix3x3(int size) {
		msize = 3;
		matrix = new float[size,size];
	}
	public void SetAll(float value) {
		for(int i = 0; i < msize; i++) {
			for(int j = 0; j < msize; j++) {
				matrix[i, j] = value;
			}
		}
	}
}
