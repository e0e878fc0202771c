using System;
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;

namespace SybeNix.Addin
{
    /// <summary>
    /// Each routine reads the PNGs in a fixed input folder and writes to a fixed output location;
    /// none of them creates the output folder.
    /// </summary>
    class BatchProcImage
    {
        private static void Test()
        {
            string inputFolder = "D:\\test"; // Folder containing the PNG files
            string outputFolder = "D:\\test\\ResizedImages"; // Output folder path
            double resizeFactor = 0.5; // Resize factor

            // Process all PNG files in the input folder
            foreach (string inputFile in Directory.GetFiles(inputFolder, "*.png"))
            {
                Image image = Image.FromFile(inputFile);
                // The casts truncate, so a 301-pixel width becomes 150; a 1-pixel side becomes 0,
                // and new Bitmap then throws ArgumentException.
                int newWidth = (int)(image.Width * resizeFactor);
                int newHeight = (int)(image.Height * resizeFactor);
                Image resizedImage = new Bitmap(newWidth, newHeight);
                Graphics graphics = Graphics.FromImage(resizedImage);
                graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                graphics.DrawImage(image, 0, 0, newWidth, newHeight);
                string outputFile = Path.Combine(outputFolder, Path.GetFileName(inputFile));
                resizedImage.Save(outputFile);
                resizedImage.Dispose();
                graphics.Dispose();
                image.Dispose();
                Console.WriteLine("Image resized: " + outputFile);
            }
            Console.WriteLine("All images resized.");
        }


        private static void Test2()
        {
            string inputFolder = "d:\\test"; // Input folder path
            string outputFolder = "d:\\test\\ResizedImagessize"; // Output folder path
            int newWidth = 800; // New width for resized images
            int newHeight = 600; // New height for resized images

            // Get all the PNG files in the input folder
            string[] files = Directory.GetFiles(inputFolder, "*.png");

            // Loop through each file and resize and save it to the output folder
            foreach (string file in files)
            {
                // Image.FromFile keeps the source file locked until disposal; the using blocks
                // release it even when saving throws.
                using (Image image = Image.FromFile(file))
                {
                    using (Image resizedImage = new Bitmap(newWidth, newHeight))
                    {
                        using (Graphics graphics = Graphics.FromImage(resizedImage))
                        {
                            graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                            graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                            // The aspect ratio is not kept: a 1600x600 source is squeezed to half
                            // its width and stretched vertically to 800x600.
                            graphics.DrawImage(image, 0, 0, newWidth, newHeight);
                            string outputPath = Path.Combine(outputFolder, Path.GetFileName(file));
                            resizedImage.Save(outputPath);
                        }
                    }
                }
                Console.WriteLine("Image resized: " + file);
            }

            Console.WriteLine("All images resized.");
        }


        private static void Test3()
        {
            string inputFolder = "d:\\test"; // Input folder path
            string outputFolder = "d:\\test\\ConvertedImages"; // Output folder path
            ImageFormat newFormat = ImageFormat.Jpeg; // New image format

            // Get all the PNG files in the input folder
            string[] files = Directory.GetFiles(inputFolder, "*.png");

            // Loop through each file and convert and save it to the output folder
            foreach (string file in files)
            {
                using (Image image = Image.FromFile(file))
                {
                    // ImageFormat.Jpeg formats as "Jpeg", so a.png becomes a.jpeg.
                    string outputPath = Path.Combine(outputFolder, Path.GetFileNameWithoutExtension(file) + "." + newFormat.ToString().ToLower());
                    image.Save(outputPath, newFormat);
                }
                Console.WriteLine("Image converted: " + file);
            }

            Console.WriteLine("All images converted.");
        }

        private static void Test4()
        {
            string inputFolder = "d:\\test"; // Input folder path
            string outputFolder = "d:\\test\\WatermarkedImages"; // Output folder path
            string watermarkText = "Watermark"; // Watermark text

            // Get all the PNG files in the input folder
            string[] files = Directory.GetFiles(inputFolder, "*.png");

            // Loop through each file and add a watermark and save it to the output folder
            foreach (string file in files)
            {
                using (Image image = Image.FromFile(file))
                {
                    using (Bitmap watermarkedImage = new Bitmap(image.Width, image.Height))
                    {
                        using (Graphics graphics = Graphics.FromImage(watermarkedImage))
                        {
                            // Drawing at a point scales by the source's DPI, so a PNG whose
                            // resolution differs from the new bitmap's is drawn larger or smaller
                            // than its pixel size.
                            graphics.DrawImage(image, 0, 0);
                            using (Font font = new Font("Arial", 12))
                            {
                                using (StringFormat format = new StringFormat())
                                {
                                    format.Alignment = StringAlignment.Center;
                                    format.LineAlignment = StringAlignment.Center;
                                    // An alpha of 128 out of 255 gives roughly half-transparent
                                    // white text.
                                    Color color = Color.FromArgb(128, 255, 255, 255);
                                    graphics.DrawString(watermarkText, font, new SolidBrush(color), new Rectangle(0, 0, image.Width, image.Height), format);
                                }
                            }
                            string outputPath = Path.Combine(outputFolder, Path.GetFileName(file));
                            watermarkedImage.Save(outputPath, ImageFormat.Jpeg);
                        }
                    }
                }
                Console.WriteLine("Image watermarked: " + file);
            }

            Console.WriteLine("All images watermarked.");
        }



        private static void Test5()
        {
            string inputFolder = "d:\\test"; // Input folder path
            string outputFolder = "d:\\test\\MergedImage.png"; // Output file path

            // Get all the PNG files in the input folder
            string[] files = Directory.GetFiles(inputFolder, "*.png");

            // Calculate the maximum width and total height of the merged image
            int maxWidth = 0;
            // This first pass only sizes the canvas, so every file is opened twice. A 200x100 and
            // a 300x50 image give a 300x150 canvas. An empty folder leaves both at 0, and the
            // Bitmap constructor then throws ArgumentException.
            int totalHeight = 0;

            foreach (string file in files)
            {
                using (Image image = Image.FromFile(file))
                {
                    maxWidth = Math.Max(maxWidth, image.Width);
                    totalHeight += image.Height;
                }
            }

            // Create a new bitmap with the calculated dimensions
            using (Bitmap mergedImage = new Bitmap(maxWidth, totalHeight))
            {
                using (Graphics graphics = Graphics.FromImage(mergedImage))
                {
                    // Areas to the right of narrower images stay transparent, and the PNG output
                    // keeps that.
                    graphics.Clear(Color.Transparent);

                    // Draw each image onto the bitmap
                    int yOffset = 0;
                    foreach (string file in files)
                    {
                        using (Image image = Image.FromFile(file))
                        {
                            graphics.DrawImage(image, 0, yOffset);
                            // The offset advances by pixel height, in the same order as the sizing
                            // pass, so the images stack without gaps or overlap.
                            yOffset += image.Height;
                        }
                    }
                }

                // Save the merged image to the output file
                mergedImage.Save(outputFolder, ImageFormat.Png);
            }

            Console.WriteLine("Images merged to: " + outputFolder);
        }


    }
}
