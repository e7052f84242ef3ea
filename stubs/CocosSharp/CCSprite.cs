// Stand-in für CocosSharp: Sprite und Textur. Eine Textur liest ihre Größe aus der PNG-Datei ihres Namens
// unter Assets/Content neben dem Programm; fehlt die Datei, scheitert sie wie die Engine.
using System;
using System.IO;

namespace CocosSharp
{
    public class CCTexture2D
    {
        public CCSize ContentSizeInPixels { get; private set; }

        public CCTexture2D(string fileName)
        {
            // This stub looks only for a .png file under Assets/Content beside the program.
            // CocosSharp instead resolves texture names through its content manager and search
            // paths.
            var pfad = Path.Combine(AppContext.BaseDirectory, "Assets", "Content", fileName + ".png");
            if (!File.Exists(pfad))
                throw new FileNotFoundException("Textur nicht gefunden: " + fileName, pfad);
            var kopf = new byte[24];
            using (var datei = File.OpenRead(pfad))
                datei.ReadExactly(kopf, 0, kopf.Length);
            // IHDR: Breite und Höhe als Big-Endian ab Byte 16
            this.ContentSizeInPixels = new CCSize(
                kopf[16] << 24 | kopf[17] << 16 | kopf[18] << 8 | kopf[19],
                kopf[20] << 24 | kopf[21] << 16 | kopf[22] << 8 | kopf[23]);
        }
    }

    public class CCSpriteFrame
    {
        public CCTexture2D Texture { get; private set; }

        public CCSpriteFrame(CCTexture2D texture)
        {
            this.Texture = texture;
        }
    }

    public class CCSprite : CCNode
    {
        private CCRect textureRectInPixels;

        public CCSpriteFrame SpriteFrame { get; private set; }
        public CCTexture2D Texture { get; set; }

        public CCRect TextureRectInPixels
        {
            get { return this.textureRectInPixels; }
            set
            {
                this.textureRectInPixels = value;
                this.ContentSize = value.Size;
            }
        }

        public CCSprite()
        {
            this.AnchorPoint = new CCPoint(0.5f, 0.5f);
        }

        public CCSprite(string fileName) : this()
        {
            this.Texture = new CCTexture2D(fileName);
            this.SpriteFrame = new CCSpriteFrame(this.Texture);
            this.TextureRectInPixels = new CCRect(0, 0, this.Texture.ContentSizeInPixels.Width, this.Texture.ContentSizeInPixels.Height);
        }
    }
}
