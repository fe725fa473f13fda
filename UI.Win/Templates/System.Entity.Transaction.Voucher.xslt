<?xml version="1.0" encoding="utf-8"?>
<!-- 会计凭证：见 Transaction.xslt -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:import href="Transaction.xslt" />
  <xsl:variable name="caption">会计凭证</xsl:variable>
  <xsl:variable name="header" select="'Word:凭证字;'" />
  <xsl:variable name="columns" select="'RowNo:行号;Explanation:摘要;AccountName:会计科目;DC:借/贷;Amount:金额;'" />
  <xsl:variable name="totals" select="'Amount:金额;'" />
</xsl:stylesheet>
