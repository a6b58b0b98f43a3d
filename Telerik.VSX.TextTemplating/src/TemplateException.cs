/*
 * Wraps a collection of template compiler errors in an exception, keeps them across serialization,
 * and renders them as text. ToString builds that text on its first call and caches it.
 */
using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;


namespace Telerik.VSX.TextTemplating
{

    [Serializable]
    public class TemplateException : Exception
    {
        CompilerErrorCollection compilerErrors;
        /// <summary>
        /// Cache for ToString output, null until first built; GetObjectData does not store it, so a
        /// deserialized instance rebuilds it.
        /// </summary>
        string renderedErrors;
        public TemplateException(CompilerErrorCollection compilerErrors)
        {
            this.compilerErrors = compilerErrors;
        }
        /// <summary>
        /// Restores the base exception state and the compiler errors when deserialized.
        /// </summary>
        protected TemplateException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            this.compilerErrors = (CompilerErrorCollection)info.GetValue("CompilerErrors", typeof(CompilerErrorCollection));
        }
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // This key must match the one read back in the deserialization constructor.
            info.AddValue("CompilerErrors", this.compilerErrors);
        }
        public CompilerErrorCollection CompilerErrors { get { return this.compilerErrors; } set { this.compilerErrors = value; } }
        public override string ToString()
        {
            if(this.renderedErrors == null)
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                // Each error becomes its text, a newline, 100 dashes and another newline; an empty
                // collection yields an empty string.
                foreach (CompilerError error in this.compilerErrors)
                {
                    sb.Append(error.ErrorText);
                    sb.Append(Environment.NewLine);
                    sb.Append(new string('-', 100));
                    sb.Append(Environment.NewLine);
                }
                this.renderedErrors = sb.ToString();
            }
            return this.renderedErrors;
        }

    }
}
